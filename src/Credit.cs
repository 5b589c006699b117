/*
 * Toggles the view object. This button and the close button both flip one shared flag, which
 * starts false, and set view's active state from it, so the view should start hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class Credit : MonoBehaviour
{

    private Button button;
    bool toggle;
    public GameObject view;
    public Button close;
    void Start()
    {
        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(() => {
            ToggleView();
        });
        close.onClick.AddListener(() =>
        {
            ToggleView();
        });
    }
    void ToggleView(){
        if(toggle){
            toggle = false;
        }else{
            toggle = true;
        }
        view.active=toggle;
    }

}
