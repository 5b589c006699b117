using UnityEngine;
using UnityEngine.UI;

public class ScoreAdded : MonoBehaviour
{
    public Text text;
    public GameObject ribbons;


    // Start is called before the first frame update
    void Start()
    {
        ribbons.SetActive(true);
        // After 3 seconds this hides the ribbons and this object. Invoke finds the method by name,
        // so renaming destroy breaks it.
        Invoke("destroy", 3);
    }

    void destroy()
    {
        ribbons.SetActive(false);
        gameObject.SetActive(false);
    }
}
