/*
 * Flies along this object's local right axis at speed, resetting its velocity every frame. On
 * hitting an object tagged "body", it spawns an explosion there and destroys itself; other
 * collisions leave it flying.
 */
using UnityEngine;

public class EnemyBomb : MonoBehaviour
{

    Rigidbody2D rigidbody2D;
    public float speed = 20;
    public GameObject explosion;
    void Start(){
        rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        rigidbody2D.velocity = gameObject.transform.right * speed;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "body"){
            Instantiate(explosion, col.gameObject.transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
