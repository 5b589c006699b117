using UnityEngine;

/// <summary>
/// Makes a character idle by drifting to random heights near where it started.
/// </summary>
public class MoveRandomScript : MonoBehaviour
{
    int speed = 300;
    Vector3 randomPos;
    float y;
    void Start()
    {
        y = transform.localPosition.y;
        // New targets fall between 2 below and 1 above the start height.
        randomPos = new Vector3(transform.localPosition.x, Random.Range(y - 2f, y + 1f),0);
    }

    // Update is called once per frame
    void Update()
    {
        // A new target is picked once the character is near the last one.
        if (Vector3.Distance(randomPos, transform.localPosition) < 1f) {
            randomPos = new Vector3(transform.localPosition.x, Random.Range(y - 2f, y + 1f), 0);
        }
        transform.localPosition = Vector3.Lerp(transform.localPosition, randomPos, Time.deltaTime);
    }
}
