/*
 * When the attached button is clicked, activates the enable object and deactivates the disable
 * object. Either may be left null to skip that step.
 */
using UnityEngine;
using UnityEngine.UI;


public class ToggleClose : MonoBehaviour
{

    public GameObject enable;
    public GameObject disable;

    // Start is called before the first frame update
    void Start()
    {
        Button c = gameObject.GetComponent<Button>();
        c.onClick.AddListener(toggle);
    }

    void toggle()
    {
        if(enable != null)
        {
            enable.SetActive(true);
        }
        if(disable != null)
        {
            disable.SetActive(false);
        }    
    }

}
