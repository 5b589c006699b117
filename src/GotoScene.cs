/*
 * Loads the scene named by sceneName, through Application.LoadLevel, when this button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class GotoScene : MonoBehaviour
{
    public string sceneName;
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(()=>{OpenScene();});
    }

    private void OpenScene() {
        Application.LoadLevel(sceneName);
    }
}
