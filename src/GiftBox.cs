/*
 * A gift box that takes a random scale between 0.2 and 0.5 at Start and finds the CharacterShoot
 * on the object tagged "gun", which must exist when the box spawns. When hit by the player's body
 * or a player missile, it calls GiftCharacter, spawns a star explosion and destroys itself.
 */
using UnityEngine;

public class GiftBox : MonoBehaviour
{
    CharacterShoot characterShoot;
    public GameObject starExplosion;

    void Start()
    {
        float f = Random.Range(0.5f, 0.2f);
        transform.localScale = new Vector2(f, f);
        characterShoot = GameObject.FindWithTag("gun").GetComponent<CharacterShoot>();
    }

   
    void OnCollisionEnter2D(Collision2D col) {
       
        if (col.gameObject.tag.Equals("body") || col.gameObject.tag.Equals("characterMissile")) {
            characterShoot.GiftCharacter();
            Instantiate(starExplosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
