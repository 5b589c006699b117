/*
 * Activates the saved current character, index 0 when none is saved, and sets its "character" +
 * index flag to 1, which ChooseThisCharacter reads as owned.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public GameObject[] characters;
    int defaultCharacterNumber;
    int characterNumber;
    private void Start()
    {
        characterNumber = PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID, defaultCharacterNumber);
        characters[characterNumber].SetActive(true);
        PlayerPrefs.SetInt("character" + characterNumber, 1);
    }
}
