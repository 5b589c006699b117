/*
 * Asks for confirmation before quitting. The attached button shows the yesNo panel, yes quits the
 * application, and no hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quit : MonoBehaviour
{
    Button button;
    public Button yes;
    public Button no;
    public GameObject yesNo;
    // Start is called before the first frame update
    void Start()
    {
        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(quit);
        yes.onClick.AddListener(Yes);
        no.onClick.AddListener(No);
    }

    void quit()
    {
        yesNo.SetActive(true);
    }

    void Yes()
    {
        //close everything
        Application.Quit();
    }

    void No()
    {
        yesNo.SetActive(false);
    }
}
