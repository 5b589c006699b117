using UnityEngine;

public class TutorialEnd : MonoBehaviour
{
    public GameObject generator;
    public GameObject tut;
    // Start is called before the first frame update
    void Start()
    {
        // After 2 seconds this starts the generator and destroys the tutorial object.
        Invoke("startGame", 2);
    }

    void startGame()
    {
        generator.SetActive(true);
        Destroy(tut);
    }

}
