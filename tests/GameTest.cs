using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with nothing saved, and plays Unity's part: it makes the
/// scene's objects, sets their inspector fields, clicks, presses keys and runs frames.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Application.LoadLevel("Test");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Time.time = 0;
        UnityEngine.Random.InitState(1);
        Monetization.isInitialized = false;
        PlayGamesPlatform.deviceHasAccount = true;
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayGamesPlatform.Activate();
    }

    /// <summary>A scene object holding a component of type T, as the inspector would add it.</summary>
    protected static T Make<T>(string tag = "Untagged", bool active = true) where T : Component, new()
    {
        GameObject o = new GameObject(typeof(T).Name) { tag = tag, active = active };
        return o.AddComponent<T>();
    }

    /// <summary>A scene object holding a component of type T and the Button that it listens to.</summary>
    protected static T Clickable<T>(bool active = true) where T : Component, new()
    {
        T component = Make<T>(active: active);
        component.gameObject.AddComponent<Button>();
        return component;
    }

    protected static void Click(Component component) => component.GetComponent<Button>().onClick.Invoke();

    protected static GameObject Obj(bool active = true) => new GameObject { active = active };
    protected static Text Text() => Make<Text>();
    protected static Button Button() => Make<Button>();

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
