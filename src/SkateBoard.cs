using UnityEngine;
using RedBlueGames.Tools.TextTyper;
using UnityEngine.UI;

/// <summary>
/// Moves the board with the W and S keys or with taps, and adds score on hitting enemies.
/// </summary>
public class SkateBoard : MonoBehaviour
{
    private Rigidbody2D rigidbody2D;

    private Vector2 position;

    public float upForce = 400;

    AudioSource jumpAudio;

    public GameObject tapPosition;
    public CharacterLife characterLife;

    // Start is called before the first frame update
    void Start()
    {
        rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
        position = gameObject.transform.position;
        jumpAudio = GameObject.FindWithTag("jumpSound").GetComponent<AudioSource>();
    }

    // Input is read in Update, which sees every frame's presses once; not while paused, as then
    // nothing moves.
    void Update()
    {
        if (Time.timeScale == 0)
            return;
        if (Input.GetKeyDown(KeyCode.W))
        {
            moveUp();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            moveDown();
        }

        if (Input.touchCount > 0)
        {
            for (var i = 0; i < Input.touchCount; i++)
            {
                var touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    var pixelPosition = touch.position;
                    // Places the tap marker 10 units along z from the camera's plane.
                    var worldPosition = Camera.main.ScreenToWorldPoint(pixelPosition) + Vector3.forward * 10;
                    Object.Instantiate(tapPosition, worldPosition, Quaternion.identity);

                    // Only taps on the left half move the board: the upper half moves up and the
                    // lower half moves down. On 1080x1920, a tap at (300, 1500) moves up. The jump
                    // sound plays only for left-half taps.
                    if (pixelPosition.x < Screen.width / 2)
                    {
                        if (pixelPosition.y > Screen.height / 2)
                        {
                            moveUp();
                        }
                        else
                        {
                            moveDown();
                        }
                        jumpAudio.Play();
                    }
                    // Ends the loop after the first new touch, so at most one move per frame. A
                    // right-half tap still spawns a marker and ends the loop.
                    i = Input.touchCount;
                }
            }
        }
    }

    void moveUp()
    {
        // The velocity is replaced rather than added to, so any earlier motion is dropped. The
        // speed always equals upForce, 400 by default.
        rigidbody2D.velocity = Vector2.zero;
        rigidbody2D.velocity = Vector2.up * upForce;
    }

    void moveDown()
    {
        rigidbody2D.velocity = Vector2.zero;
        rigidbody2D.velocity = Vector2.up * -1 * upForce;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Score is only added for objects tagged "enemy".
        if (col.gameObject.tag == "enemy")
        {
            characterLife.UpdateScore();
        }
    }


}
