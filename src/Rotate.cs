/*
 * Spins about z at 6 × speed degrees per second, 21600 by default.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float speed = 3600f;
    private void FixedUpdate()
    {
        
        transform.Rotate(0f,0f,6*speed*Time.deltaTime);
    }
}
