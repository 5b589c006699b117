/*
 * Builds the end-of-level result. It stops the player and the generators, then works out a miss
 * percentage from CountEnemyMissed and the level's target. It reveals one to three stars in
 * staggered order and stores the star count for this target, without lowering a better earlier
 * result. Finally it unlocks the next target. Every saved value is read from and written to
 * PlayerPrefs under keys that end with the target number.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountStars : MonoBehaviour
{
    public GameObject[] stars;
    int achievement;
    int bulletsUsed;
    int totalCoins;
    public Text bulletsUsedText;
    public Text totalCoinsText;
    public GameObject generators;
    public GameObject player;
    public CountEnemyMissed countEnemyMissed;
    void Start()
    {
        // The target defaults to 10 and also serves as the key suffix for this level's saved
        // bullets and stars.
        achievement = PlayerPrefs.GetInt(PlayerPrefsCons.TARGET_ACHIEVEMENT, 10);
        bulletsUsed = PlayerPrefs.GetInt(PlayerPrefsCons.BULLETS_USED + achievement, 1);
        totalCoins = PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS, 0);
        player.SetActive(false);
        generators.SetActive(false);

        // strikeRate holds the share of enemies missed: missed / (target + missed) * 100. For
        // example, 1 miss at target 20 gives 1/21*100 ≈ 4.8, which earns three stars.
        float strikeRate = (float)countEnemyMissed.enemyMissed / (achievement + countEnemyMissed.enemyMissed) * 100;

        print(strikeRate + "  " + countEnemyMissed.enemyMissed + " "+ achievement);

        totalCoinsText.text = "TOTAL COINS : " + totalCoins;

        // Stars appear 0.3 s apart through Invoke; three stars store 3 directly, since no earlier
        // result can be higher.
        if (strikeRate <= 5f)
        {
            Invoke("StartStar1", 0f);
            Invoke("StartStar2", 0.3f);
            Invoke("StartStar3", 0.6f);

            bulletsUsedText.text = "BULLETS USED : " + bulletsUsed + "\nSTRIKE RATE > 95%";

            PlayerPrefs.SetInt(PlayerPrefsCons.ACHIEVEMENT + achievement, 3);

        } else if (strikeRate<10 && strikeRate> 5)
        {
            Invoke("StartStar1", 0f);
            Invoke("StartStar2", 0.3f);

            bulletsUsedText.text = "BULLETS USED : " + bulletsUsed + "\nSTRIKE RATE < 95%";
            if (PlayerPrefs.GetInt(PlayerPrefsCons.ACHIEVEMENT + achievement, 0) < 2)
            {
                PlayerPrefs.SetInt(PlayerPrefsCons.ACHIEVEMENT + achievement, 2);
            }
        } else {
            Invoke("StartStar1", 0f);

            bulletsUsedText.text = "BULLETS USED : " + bulletsUsed + "\nSTRIKE RATE < 80%";

            if (PlayerPrefs.GetInt(PlayerPrefsCons.ACHIEVEMENT + achievement, 0) < 1)
            {
                PlayerPrefs.SetInt(PlayerPrefsCons.ACHIEVEMENT + achievement, 1);
            }
        }

        UnlockNextLevel();

    }

    private void StartStar1()
    {
        stars[0].SetActive(true);
    }
    private void StartStar2()
    {
        stars[1].SetActive(true);
    }
    private void StartStar3()
    {
        stars[2].SetActive(true);
    }

    /// <summary>
    /// Targets below 100 unlock the next step of ten (40 unlocks 50), and 100 and above unlock the
    /// next step of fifty (100 unlocks 150), matching the AchievementLevel table.
    /// </summary>
    private void UnlockNextLevel()
    {
        if (achievement < 100)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL + (achievement + 10), 1);
        } else {
            PlayerPrefs.SetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL + (achievement + 50), 1);
        }
        // The level counter goes up each time this result screen starts, replays included.
        PlayerPrefs.SetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER,0) + 1);
    }
}
