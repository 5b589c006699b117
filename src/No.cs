/*
 * Cancel button for character selection. It hides disableObjects and shows enableObjects. If a
 * ChooseThisCharacter has registered through SetChooseCharacterScript, it also tells that
 * character to slide back.
 */
using UnityEngine;
using UnityEngine.UI;

public class No : MonoBehaviour
{
    public GameObject[] disableObjects;
    public GameObject[] enableObjects;

    private ChooseThisCharacter chooseThisCharacter;
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(performAction);

    }

    /// <summary>
    /// Only the most recently selected character is kept; each selection replaces the previous one.
    /// </summary>
    public void SetChooseCharacterScript(ChooseThisCharacter chooseThisCharacter){
        this.chooseThisCharacter = chooseThisCharacter;
    }
    private void performAction()
    {
        for (int i = 0; i < disableObjects.Length; i++)
        {
            disableObjects[i].SetActive(false);
        }

        for (int i = 0; i < enableObjects.Length; i++)
        {
            enableObjects[i].SetActive(true);
        }

        if (chooseThisCharacter!=null){
            chooseThisCharacter.MoveBack();
        }
    }

}
