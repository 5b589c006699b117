/*
 * Hides this button when it is clicked and activates nextTut one second later, so tutorial steps
 * chain one after another.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadNextTut : MonoBehaviour
{
    public GameObject nextTut;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            performAction();
        });
    }

    private void performAction() {
        gameObject.SetActive(false);
        Invoke("loadNextTut", 1f);
    }

    private void loadNextTut() {
        nextTut.SetActive(true);
    }

}
