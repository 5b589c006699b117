/*
 * Drives one level-select entry. On start it reads the stars and unlock flag stored for its
 * achievement and colours three star sprites. It also fills the kill-score and reward texts, shows
 * or hides the unlock overlay, and highlights the entry if it is the current level. Clicking play
 * stores the level number and target achievement, then loads the level scene. The rewarded button
 * becomes usable once the ad placement is ready; a finished ad also stores the reward score before
 * taking the same path.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.Monetization;

public class PlayLevel : MonoBehaviour
{

    public Text killScoreText;
    public Text targetText;

    public int achievement;
    public Text buttonText;

    public GameObject[] sprites;
    public Button play;
    public Button rewardedPlay;
    public int rewardScore;
    public Text rewardScoreText;
    public GameObject unlockObject;
    public int levelNumber;

    private bool inTestMode;

    // Start is called before the first frame update
    void Start()
    {
        // stars is the number of stars earned. Values above 3 still light all three stars.
        int stars = PlayerPrefs.GetInt(PlayerPrefsCons.ACHIEVEMENT + achievement, 0);
        // Both keys append the achievement number to a prefix, so each entry reads its own values.
        // An unlocked value of exactly 1 hides unlockObject.
        int unlocked = PlayerPrefs.GetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL + achievement, 0);
        targetText.text = "TARGET " + (levelNumber + 1);
        // Star i turns gold when i <= stars. For example, stars 2 lights two stars and
        // leaves the third grey. Each lit star reports the achievement again, so it is reported up
        // to three times.
        for (int i = 1; i <= 3; i++)
        {
            if (i <= stars)
            {
                UnlockAchievements();
                sprites[i - 1].GetComponent<Image>().color = new Color(0.92f, 0.7f, 0.26f);
                buttonText.text = "PLAY AGAIN";
            }
            else
            {
                sprites[i - 1].GetComponent<Image>().color = new Color(0.38f, 0.38f, 0.38f);
            }

        }

        killScoreText.text = "KILL SCORE : " + achievement;
        rewardScoreText.text = "SCORE BOOST +" + rewardScore + " (AD)";

        play.onClick.AddListener(Play);
        rewardedPlay.onClick.AddListener(ShowAd);

        // The ad button starts disabled. FixedUpdate enables it once the placement is ready and
        // never disables it again.
        rewardedPlay.interactable = false;

        if (unlocked == 1)
        {
            unlockObject.SetActive(false);
        }
        else
        {
            unlockObject.SetActive(true);
        }

        // Only the entry whose levelNumber matches the stored current level, which defaults to 0,
        // shows its background image.
        if (levelNumber == PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER, 0))
        {
            gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Image>().enabled = false;
        }

        ifInTestMode();

    }

    void Play()
    {
        SetLevelNumber();
        SetTargetAchievement();
        LoadLevel();
    }

    private void FixedUpdate()
    {
        if (Monetization.IsReady(placementId))
        {
            rewardedPlay.interactable = true;
        }
    }

    void ShowAd()
    {
        // If the content is not a ShowAdPlacementContent, the click does nothing.
        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;
        if (ad != null)
        {
            ad.Show(AdFinished);
        }
    }

    void AdFinished(ShowResult result)
    {
        // Skipped or failed ads give no reward and load nothing.
        if (result == ShowResult.Finished)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.REWARDED_SCORE, rewardScore);
            Play();
        }
    }

    void SetLevelNumber()
    {
        PlayerPrefs.SetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER, levelNumber);
    }

    void SetTargetAchievement()
    {
        PlayerPrefs.SetInt(PlayerPrefsCons.TARGET_ACHIEVEMENT, achievement);
    }

    void LoadLevel()
    {
        Application.LoadLevel(Scenes.LEVEL);
    }

    void ifInTestMode()
    {
    }

    void UnlockAchievements()
    {
        Social.ReportProgress(GooglePlayAchievements.ACHIEVEMENTS[levelNumber], 100, (bool success) =>
        {
        });
    }

    private string placementId = Ads.REWARDED;
    
}
