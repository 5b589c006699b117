/*
 * Toggles gotoHomeView from this button or the close button through one shared flag that starts
 * false, so the view should start hidden. Clicking yes loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GotoHome : MonoBehaviour
{
    private Button button;
    public Button close;
    public Button yes;
    bool flag;
    public GameObject gotoHomeView;

    void Start()
    {
        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(() => {
            ToggleView();
        });
        close.onClick.AddListener(() => {
            ToggleView();
        });
        yes.onClick.AddListener(() => {
            Yes();
        });
    }

    private void ToggleView() {
        if (flag)
        {
            flag = false;
        }
        else
        {
            flag = true;
        }
        gotoHomeView.active = flag;
    }

    private void Yes() {
        Application.LoadLevel(Scenes.MENU);
    }

}
