using UnityEngine;

public class TutorialType : MonoBehaviour
{
    int count;
    public GameObject properTut;
    public GameObject smallTut;
    // Start is called before the first frame update
    void Start()
    {



        // properTut is always activated at start.
        properTut.SetActive(true);
    }


}
