/*
 * Collects the PlayerPrefs key strings shared by the scripts. The stored text is what matters:
 * changing a string here leaves values saved under the old key unread.
 */
using UnityEngine;

static class PlayerPrefsCons {
    public static string NUM_TIMES = "times";
    public static string SOUND = "sound";
    public static string REWARDED_SCORE = "rewardedScore";
    public static string HIGHESTSCORE = "higestScore";
    public static string LASTSCORE = "lastScore";
    public static string CHECK_LEADERBOARD = "checkLeaderboard";
    public static string CURRENT_CHARACTERID = "currentCharacterId";
    public static string TOTAL_COINS = "totalCoins";
    public static string AD_REMOVED = "adRemoved";
    public static string LOGGED_IN = "loggedIn";
    /// <summary>
    /// ACHIEVEMENT, UNLOCK_ACHIEVEMENT_LEVEL and BULLETS_USED are prefixes; callers append a target
    /// number, as in "achievement20".
    /// </summary>
    public static string ACHIEVEMENT = "achievement";
    public static string TARGET_ACHIEVEMENT = "target";
    public static string UNLOCK_ACHIEVEMENT_LEVEL = "unlockAchievementLevel";
    public static string BULLETS_USED = "bulletsUsed";
    public static string CURRENT_LEVEL_NUMBER = "currentLevelNumber";
}
