/*
 * Holds the scene names that the scripts pass to Application.LoadLevel.
 */
using UnityEngine;
static class Scenes {
    public static string LEVEL = "Level";
    public static string STORY = "Story";
    public static string MENU = "MainMenu";
    public static string CHOOSELEVEL = "ChooseLevel";
}
