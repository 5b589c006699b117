/*
 * Runs the start-up screen: it initializes ads and the Play Games platform, sets the unlock flag
 * for achievement key 10, starts sign-in and loads the menu two seconds later. Sign-in stores 1 or
 * 0 under LOGGED_IN whenever its callback returns.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using UnityEngine.Monetization;

public class welcomescreen : MonoBehaviour
{
    private bool testMode = false;
    private string gameId = GameID.GOOGLE_PLAY_STORE_GAMEID;
    // Start is called before the first frame update
    void Start()
    {
        Monetization.Initialize(gameId, testMode);
        PlayerPrefs.SetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL+10, 1);
        // The platform is configured and activated before Social.localUser is used for sign-in.
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayGamesPlatform.Activate();

        SignIn();

        Invoke("openMenu", 2);
    }

    void SignIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                PlayerPrefs.SetInt(PlayerPrefsCons.LOGGED_IN, 1);
            }
            else
            {
                PlayerPrefs.SetInt(PlayerPrefsCons.LOGGED_IN, 0);
            }
        });
    }

    void openMenu()
    {
        Application.LoadLevel(Scenes.MENU);
    }
}
