/*
 * Holds the leaderboard identifiers for Google Play and the Apple App Store.
 */
using UnityEngine;

static class LeaderBoard
{
    public static string GOOGLE_PLAY = "GOOGLE_PLAY_LEADERBOARD_ID";
    public static string APP_STORE = "highestScorer";
}
