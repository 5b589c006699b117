/*
 * Handles the attached button's click by loading either the story scene or the level scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;

public class PlayAgain : MonoBehaviour
{

    private Button button;

    public bool shouldPlayStory;
    public bool test;

    void Start()
    {
        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(play);

        //test
        if (test)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.TOTAL_COINS, 139999);
        }
    }

    void play()
    {
        int numTimes = PlayerPrefs.GetInt(PlayerPrefsCons.NUM_TIMES, 0);


        // NUM_TIMES starts at 0 and rises by one per story load, so the story plays only on the
        // first four qualifying clicks. After that, or without shouldPlayStory, the level loads.
        if (shouldPlayStory && numTimes < 4)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.NUM_TIMES, numTimes + 1);
            Application.LoadLevel(Scenes.STORY);
        }
        else
        {
            Application.LoadLevel(Scenes.LEVEL);
        }
    }
}
