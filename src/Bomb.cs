/*
 * Moves a bomb rightward every frame; on collision it destroys the other object unless tagged
 * destroyer, base, body or gift, scores enemy hits through CharacterLife, then destroys itself and
 * spawns an explosion except against gifts.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public float speed = 20f;
    private Rigidbody2D rigidbody2D;
    public GameObject explosion;
    private CharacterLife characterLife;

    // Use this for initialization
    void Start()
    {
        rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
        characterLife = GameObject.FindWithTag("body").GetComponent<CharacterLife>();
    }

    // Update is called once per frame
    void Update()
    {
        rigidbody2D.velocity = Vector2.right * speed;
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag != "destroyer" && col.gameObject.tag != "base" && col.gameObject.tag != "body" && col.gameObject.tag != "gift"){
        Destroy(col.gameObject);
        }
        // Destroy is deferred until the frame ends, so the hit object's tag can still be read
        // here.
        if (col.gameObject.tag == "enemy" && characterLife != null)
        {
            characterLife.UpdateScore();
        }
        Destroy(gameObject);
        if (col.gameObject.tag != "gift")
        {
            Instantiate(explosion, transform.position, transform.rotation);
        }
    }
}
