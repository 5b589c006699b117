using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score and coins of the player. Each kill adds one to both; reaching the level's target saves the
/// results and shows the level-complete screen.
/// </summary>
public class CharacterLife : MonoBehaviour
{
    public int hitScore;
    public int totalCoins;
    public Text scoreText;
    public GameObject levelComplete;
    int target;
    bool levelEnded;

    void Start()
    {
        totalCoins = PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS, 0);
        target = PlayerPrefs.GetInt(PlayerPrefsCons.TARGET_ACHIEVEMENT, 10);
        // A score boost from an ad starts the score and is used once.
        hitScore = PlayerPrefs.GetInt(PlayerPrefsCons.REWARDED_SCORE, 0);
        PlayerPrefs.SetInt(PlayerPrefsCons.REWARDED_SCORE, 0);
        scoreText.text = "" + hitScore;
    }

    public void UpdateScore()
    {
        hitScore++;
        totalCoins++;
        scoreText.text = "" + hitScore;
        if (hitScore >= target && !levelEnded)
        {
            levelEnded = true;
            PlayerPrefs.SetInt(PlayerPrefsCons.TOTAL_COINS, totalCoins);
            int bulletsFired = GameObject.FindWithTag("gun").GetComponent<CharacterShoot>().bulletsFired;
            PlayerPrefs.SetInt(PlayerPrefsCons.BULLETS_USED + target, bulletsFired);
            if (hitScore > PlayerPrefs.GetInt(PlayerPrefsCons.HIGHESTSCORE, 0))
            {
                PlayerPrefs.SetInt(PlayerPrefsCons.HIGHESTSCORE, hitScore);
                PlayerPrefs.SetInt(PlayerPrefsCons.CHECK_LEADERBOARD, 1);
            }
            levelComplete.SetActive(true);
        }
    }
}
