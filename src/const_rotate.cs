/*
 * Spins the object by amount degrees per second on each axis, whatever the frame rate.
 */
using UnityEngine;

public class const_rotate : MonoBehaviour
{
    public Vector3 amount;
    
    void Update()
    {
        transform.Rotate(amount * Time.deltaTime);
    }
}
