/*
 * Holds the game ID strings for the Google Play and Apple App Store builds.
 */
using UnityEngine;

static class GameID {
    public static string GOOGLE_PLAY_STORE_GAMEID = "GOOGLE_PLAY_STORE_GAME_ID";
    public static string APPLE_APP_STORE_GAMEID = "APPLE_APP_STORE_GAME_ID";

}
