/*
 * Drives an enemy rightward at a fixed speed and makes it hop at random delays between min and max
 * seconds; touching an object tagged body spawns an explosion there and destroys the enemy.
 */
using UnityEngine;

public class BlackMouthEnemy : MonoBehaviour {
    public float force = 2000f;
    private Rigidbody2D rigidbody2D;
    public bool isUp = true;
    public float speed = 50f;
    private float dis;
    private Vector2 lastPos;
    public float min;
    public float max;
    public GameObject explosion;

    // Use this for initialization
    void Start () {
        rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
        Invoke("Tap", Random.Range(min, max));
    }
	
	// Update is called once per frame
	void Update () {
        rigidbody2D.velocity = new Vector2(speed, rigidbody2D.velocity.y);
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "body")
        {
            Instantiate(explosion, col.gameObject.transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
    void Tap () {
        // Clearing velocity first makes every hop equally high, whatever the fall speed.
        rigidbody2D.velocity = Vector2.zero;
        rigidbody2D.AddForce(Vector2.up * force);
        Invoke("Tap", Random.Range(min, max));
    }
}
