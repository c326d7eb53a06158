/*
 * Moves the object along its local forward axis at one unit per second, while a Start coroutine
 * snaps it back to its initial position every 33 seconds, forever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class poster : MonoBehaviour {

	Vector3 originalPos;

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime);
	}

	IEnumerator Start () {
		originalPos = transform.position;
		while (true) {

			yield return new WaitForSeconds (33f);

			transform.position = originalPos;
		}
	}
}
