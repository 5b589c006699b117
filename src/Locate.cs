/*
 * Uses this camera's view 10 units in front of it to place objects at mid-height. The character
 * goes 15 units right of the screen's left edge and the generator 5 units left of the right edge.
 */
using UnityEngine;

public class Locate : MonoBehaviour
{
    public GameObject character;
    public GameObject generator;
    void Start()
    {
        Vector3 screenPos = new Vector3(0, Screen.height / 2, 10f);
        Vector3 worldPos = GetComponent<Camera>().ScreenToWorldPoint(screenPos);

        Vector3 screenPos1 = new Vector3(Screen.width, Screen.height / 2, 10f);
        Vector3 worldPos1 = GetComponent<Camera>().ScreenToWorldPoint(screenPos1);

        character.transform.position = worldPos + Vector3.right * 15;

        generator.transform.position = worldPos1 + Vector3.right * -5;
    }
}
