/*
 * Drives this object leftward at speed units per second, overwriting its velocity every physics
 * step.
 */
using UnityEngine;

public class ConstantSpeed : MonoBehaviour
{
    Rigidbody2D rigidbody2D;
    public float speed = 20;
    void Start()
    {
        rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        rigidbody2D.velocity = Vector2.left * speed;
    }
}
