/*
 * Offers a score boost for watching an ad, with a random reward shown on the button. A finished ad
 * stores the full reward and a skipped one stores half, and both then load the level scene. A
 * failed ad only logs an error.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;

public class StartWithScoreBoost : MonoBehaviour
{
    private bool testMode = false;
    public string placementId = Ads.VIDEOAD;
    public Text rewardText;
    private Button adButton;
    private Animator animator;
    private int rewardScore;

    void Start()
    {
        Time.timeScale = 1;

        adButton = GetComponent<Button>();
        animator = GetComponent<Animator>();
        // Integer Range excludes its maximum, so rewardScore is 10 to 29. Values of 20 and up
        // blink, and a skip at 25 stores 12 after integer division.
        rewardScore = UnityEngine.Random.Range(10, 30);
        if (adButton)
        {
            adButton.onClick.AddListener(ShowAd);
        }


        rewardText.text = "(ADS) SCORE +" + rewardScore;

        

        if (rewardScore >= 20)
        {
            animator.SetBool("blink", true);
        }

    }


    void ShowAd()
    {
        ShowAdCallbacks options = new ShowAdCallbacks();
        options.finishCallback = HandleShowResult;
        ((ShowAdPlacementContent)Monetization.GetPlacementContent(placementId)).Show(options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.REWARDED_SCORE, rewardScore);
            Application.LoadLevel(Scenes.LEVEL);

        }
        else if (result == ShowResult.Skipped)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.REWARDED_SCORE, rewardScore/2);
            Application.LoadLevel(Scenes.LEVEL);
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
