/*
 * Plays random canSounds clips at random 0.6–1.4 second ticks, but only in bursts that follow a
 * quiet run of timeToWait ticks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class canNoise : MonoBehaviour
{
    AudioSource source;
    public AudioClip[] canSounds;
    public int timeToWait;
    int iterations;

    IEnumerator Start()
    {
        source = GetComponent<AudioSource>();

        while(true){
            yield return new WaitForSeconds(Random.Range(.6f, 1.4f));
            iterations++;
            if(iterations > timeToWait)
                source.PlayOneShot(canSounds[Random.Range(0, canSounds.Length)]);
            // With timeToWait 5, ticks 6 to 30 play, and tick 30 resets the count.
            if(iterations > timeToWait + 24)
                iterations = 0;
        }
    }
}
