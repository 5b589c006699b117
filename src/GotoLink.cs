/*
 * Opens the url field with Application.OpenURL when this button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class GotoLink : MonoBehaviour
{
    public string url;
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(()=>{OpenUrl();});
    }

    private void OpenUrl() {
        Application.OpenURL(url);
    }
}
