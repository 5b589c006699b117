/*
 * Checks menu-side behaviour: launch start-up, the sound toggle, scene-changing buttons, panels,
 * the story count on the play button, level-list entries with ads, the score-boost ad button, and
 * the leaderboard and achievements buttons. Ad outcomes are set through Monetization.nextResult
 * before a click. Sign-in success follows PlayGamesPlatform.deviceHasAccount, which the base
 * constructor sets to true. Console captures what a button writes to standard output, so tests can
 * tell whether the leaderboard or achievements view opened.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Redirects Console.Out to a StringWriter while act runs and restores the previous writer in
    /// finally, so a failing assert inside act does not leave later output captured.
    /// </summary>
    static string Console(Action act)
    {
        StringWriter output = new StringWriter();
        TextWriter old = System.Console.Out;
        System.Console.SetOut(output);
        try { act(); } finally { System.Console.SetOut(old); }
        return output.ToString();
    }

    /// <summary>
    /// With an account, sign-in succeeds and saves LOGGED_IN as 1; without one it saves 0. The -1
    /// default below separates that from "never written".
    /// </summary>
    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void J1_LaunchInitialisesAdsUnlocksSignsInAndOpensTheMenu(bool hasAccount, int loggedIn)
    {
        // Clearing Social.Active first means the later Same assert proves that the welcome screen
        // set the platform.
        Social.Active = null;
        PlayGamesPlatform.deviceHasAccount = hasAccount;
        Make<welcomescreen>();
        Host.Frame(0.1f);
        Assert.True(Monetization.isInitialized);
        Assert.Equal(GameID.GOOGLE_PLAY_STORE_GAMEID, Monetization.gameId);
        // Launch unlocks the level whose target is 10.
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL + 10));
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.Equal(loggedIn, PlayerPrefs.GetInt(PlayerPrefsCons.LOGGED_IN, -1));
        // At 2.0 s the scene is still "Test", and by 2.2 s it is the menu, so the switch happens
        // between those times.
        Host.Run(1.9f, 0.1f);
        Assert.Equal("Test", Application.loadedLevelName);
        Host.Run(0.2f, 0.1f);
        Assert.Equal(Scenes.MENU, Application.loadedLevelName);
    }

    [Fact]
    public void J2_SoundButtonFlipsAndSavesTheVolumeAndSceneStartAppliesIt()
    {
        SoundOnOFF sound = Clickable<SoundOnOFF>();
        sound.buttonText = Text();
        // With no SOUND pref saved, start-up shows SOUND OFF with volume 0; one click flips to
        // SOUND ON, volume 1, and saves 1.
        Host.Frame(0.1f);
        Assert.Equal("SOUND OFF", sound.buttonText.text);
        Assert.Equal(0, AudioListener.volume);
        Click(sound);
        Assert.Equal("SOUND ON", sound.buttonText.text);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.SOUND));

        Time.timeScale = 0;
        AudioListener.volume = 0;
        // CheckSound restores the time scale and applies the saved volume of 1 on start.
        Make<CheckSound>();
        Host.Frame(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void J3_ButtonsLinksAndTimersLoadScenesOpenUrlsAndQuit()
    {
        Quit quit = Clickable<Quit>();
        quit.yes = Button();
        quit.no = Button();
        quit.yesNo = Obj(false);
        GotoLink link = Clickable<GotoLink>();
        link.url = "https://example.org/";
        // With time 1, GotoMenu loads the scene named in the name field, checked after 1.2 s.
        GotoMenu timed = Make<GotoMenu>();
        timed.time = 1;
        timed.name = Scenes.CHOOSELEVEL;
        Host.Frame(0.1f);

        Click(quit);
        Assert.True(quit.yesNo.activeSelf);
        Click(quit.no);
        Assert.False(quit.yesNo.activeSelf);
        Click(quit.yes);
        Assert.True(Application.quitRequested);
        Click(link);
        Assert.Equal(link.url, Application.openedURL);
        Host.Run(1.2f, 0.1f);
        Assert.Equal(Scenes.CHOOSELEVEL, Application.loadedLevelName);

        GotoScene scene = Clickable<GotoScene>();
        scene.sceneName = Scenes.MENU;
        // A frame runs before the click so the new button's start-up code has run, as for the
        // other clickables here.
        Host.Frame(0.1f);
        Click(scene);
        Assert.Equal(Scenes.MENU, Application.loadedLevelName);
    }

    [Fact]
    public void J4_PanelsOpenAndCloseAndHomeYesLoadsTheMenu()
    {
        Credit credit = Clickable<Credit>();
        credit.close = Button();
        credit.view = Obj(false);
        ToggleClose toggle = Clickable<ToggleClose>();
        toggle.enable = Obj(false);
        toggle.disable = Obj();
        ToggleClose onlyEnable = Clickable<ToggleClose>();
        onlyEnable.enable = Obj(false);
        GotoHome home = Clickable<GotoHome>();
        home.close = Button();
        home.yes = Button();
        home.gotoHomeView = Obj(false);
        Host.Frame(0.1f);

        Click(credit);
        Assert.True(credit.view.activeSelf);
        Click(credit.close);
        Assert.False(credit.view.activeSelf);
        Click(toggle);
        Assert.True(toggle.enable.activeSelf);
        Assert.False(toggle.disable.activeSelf);
        // A ToggleClose with no disable object still enables its target.
        Click(onlyEnable);
        Assert.True(onlyEnable.enable.activeSelf);
        Click(home);
        Assert.True(home.gotoHomeView.activeSelf);
        Click(home.close);
        Assert.False(home.gotoHomeView.activeSelf);
        Click(home.yes);
        Assert.Equal(Scenes.MENU, Application.loadedLevelName);
    }

    [Fact]
    public void J5_PlayShowsTheStoryOnTheFirstFourPressesThenTheLevel()
    {
        PlayAgain story = Clickable<PlayAgain>();
        story.shouldPlayStory = true;
        Host.Frame(0.1f);
        // Each of the first four presses loads the story and stores the press count; the fifth
        // goes to the level.
        for (int press = 1; press <= 4; press++)
        {
            Click(story);
            Assert.Equal(Scenes.STORY, Application.loadedLevelName);
            Assert.Equal(press, PlayerPrefs.GetInt(PlayerPrefsCons.NUM_TIMES));
        }
        Click(story);
        Assert.Equal(Scenes.LEVEL, Application.loadedLevelName);

        // With prefs cleared and shouldPlayStory left false, play goes straight to the level.
        PlayerPrefs.DeleteAll();
        PlayAgain plain = Clickable<PlayAgain>();
        Host.Frame(0.1f);
        Click(plain);
        Assert.Equal(Scenes.LEVEL, Application.loadedLevelName);
    }

    /// <summary>
    /// The entry's own Image shows whether it is the current level, and its three star images show
    /// the saved stars; the achievement name is looked up by level number and the reward is 15.
    /// </summary>
    static PlayLevel Entry(int levelNumber)
    {
        PlayLevel entry = Make<PlayLevel>();
        entry.gameObject.AddComponent<Image>();
        entry.killScoreText = Text();
        entry.targetText = Text();
        entry.buttonText = Text();
        entry.rewardScoreText = Text();
        entry.sprites = new[] { Make<Image>().gameObject, Make<Image>().gameObject, Make<Image>().gameObject };
        entry.play = Button();
        entry.rewardedPlay = Button();
        entry.unlockObject = Obj();
        entry.levelNumber = levelNumber;
        entry.achievement = AchievementLevel.ACHIEVEMENT_LEVEL_NAME[levelNumber];
        entry.rewardScore = 15;
        return entry;
    }

    static Color Star(PlayLevel entry, int i) => entry.sprites[i].GetComponent<Image>().color;

    [Fact]
    public void J6_LevelEntryShowsItsStateAndAFinishedAdStoresTheBoostAndPlays()
    {
        // Signing in first lets the entry report achievement progress.
        Social.localUser.Authenticate(success => { });
        Host.Frame(0.1f);
        // Level 1 (target 20) is saved with 2 stars, unlocked and current, so star 1 gets the lit
        // colour, star 2 grey, the button says PLAY AGAIN, and the entry is highlighted.
        PlayerPrefs.SetInt(PlayerPrefsCons.ACHIEVEMENT + 20, 2);
        PlayerPrefs.SetInt(PlayerPrefsCons.UNLOCK_ACHIEVEMENT_LEVEL + 20, 1);
        PlayerPrefs.SetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER, 1);
        PlayLevel entry = Entry(1);
        Host.Frame(0.1f);

        Assert.Equal(new Color(0.92f, 0.7f, 0.26f), Star(entry, 1));
        Assert.Equal(new Color(0.38f, 0.38f, 0.38f), Star(entry, 2));
        Assert.Equal("PLAY AGAIN", entry.buttonText.text);
        Assert.Equal("KILL SCORE : 20", entry.killScoreText.text);
        Assert.Equal("TARGET 2", entry.targetText.text);
        Assert.Equal("SCORE BOOST +15 (AD)", entry.rewardScoreText.text);
        Assert.False(entry.unlockObject.activeSelf);
        Assert.True(entry.GetComponent<Image>().enabled);
        Assert.Equal(100, PlayGamesPlatform.Instance.progress[GooglePlayAchievements.ACHIEVEMENTS[1]]);
        // The rewarded button stays disabled until ads are initialized and a frame has run.
        Assert.False(entry.rewardedPlay.interactable);

        Monetization.Initialize(GameID.GOOGLE_PLAY_STORE_GAMEID, false);
        Host.Frame(0.1f);
        Assert.True(entry.rewardedPlay.interactable);
        // A skipped ad neither loads the level nor stores the boost. The next click, without
        // setting nextResult again, stores 15, loads the level and saves target 20.
        Monetization.nextResult = ShowResult.Skipped;
        Click(entry.rewardedPlay);
        Assert.Equal("Test", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.REWARDED_SCORE));
        Click(entry.rewardedPlay);
        Assert.Equal(15, PlayerPrefs.GetInt(PlayerPrefsCons.REWARDED_SCORE));
        Assert.Equal(Scenes.LEVEL, Application.loadedLevelName);
        Assert.Equal(20, PlayerPrefs.GetInt(PlayerPrefsCons.TARGET_ACHIEVEMENT));
    }

    /// <summary>
    /// A locked, non-current entry shows its unlock object, is not highlighted and has grey stars,
    /// yet play still saves level 2 and its target of 30.
    /// </summary>
    [Fact]
    public void LockedLevelEntryIsGreyNotHighlightedAndPlaySavesItsLevel()
    {
        PlayLevel entry = Entry(2);
        Host.Frame(0.1f);
        Assert.True(entry.unlockObject.activeSelf);
        Assert.False(entry.GetComponent<Image>().enabled);
        Assert.Equal(new Color(0.38f, 0.38f, 0.38f), Star(entry, 0));
        Click(entry.play);
        Assert.Equal(Scenes.LEVEL, Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_LEVEL_NUMBER));
        Assert.Equal(30, PlayerPrefs.GetInt(PlayerPrefsCons.TARGET_ACHIEVEMENT));
    }

    StartWithScoreBoost Boost()
    {
        Monetization.Initialize(GameID.GOOGLE_PLAY_STORE_GAMEID, false);
        StartWithScoreBoost boost = Clickable<StartWithScoreBoost>();
        boost.gameObject.AddComponent<Animator>();
        boost.rewardText = Text();
        Host.Frame(0.1f);
        return boost;
    }

    /// <summary>
    /// Strips the label prefix and parses the number that remains.
    /// </summary>
    static int Reward(StartWithScoreBoost boost) => int.Parse(boost.rewardText.text.Replace("(ADS) SCORE +", ""));

    [Fact]
    public void J15_ScoreBoostShowsItsRewardAndAFinishedAdStoresItAndLoadsTheLevel()
    {
        StartWithScoreBoost boost = Boost();
        int reward = Reward(boost);
        // The offered reward lies between 10 and 29, and the button blinks only when it is 20 or
        // more.
        Assert.InRange(reward, 10, 29);
        Assert.Equal(reward >= 20, boost.GetComponent<Animator>().GetBool("blink"));
        Click(boost);
        Assert.Equal(reward, PlayerPrefs.GetInt(PlayerPrefsCons.REWARDED_SCORE));
        Assert.Equal(Scenes.LEVEL, Application.loadedLevelName);
    }

    /// <summary>
    /// A failed ad leaves the scene and the pref untouched. A skipped ad stores half the reward by
    /// integer division (25 gives 12) and loads the level.
    /// </summary>
    [Fact]
    public void ScoreBoostStoresHalfForASkippedAdAndStaysForAFailedOne()
    {
        StartWithScoreBoost boost = Boost();
        Monetization.nextResult = ShowResult.Failed;
        Click(boost);
        Assert.Equal("Test", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.REWARDED_SCORE, 0));
        Monetization.nextResult = ShowResult.Skipped;
        Click(boost);
        Assert.Equal(Reward(boost) / 2, PlayerPrefs.GetInt(PlayerPrefsCons.REWARDED_SCORE));
        Assert.Equal(Scenes.LEVEL, Application.loadedLevelName);
    }

    CheckLeaderBoard LeaderBoardButton()
    {
        CheckLeaderBoard check = Clickable<CheckLeaderBoard>();
        check.gameObject.AddComponent<Animator>();
        check.unableToLogin = Obj(false);
        return check;
    }

    [Fact]
    public void J16_LeaderBoardBlinksOnceReportsTheBestScoreAndOpens()
    {
        Social.localUser.Authenticate(success => { });
        Host.Frame(0.1f);
        // Logged in with the flag set and a best score of 42, the button blinks on start, clears
        // the flag and reports 42 to the leaderboard.
        PlayerPrefs.SetInt(PlayerPrefsCons.LOGGED_IN, 1);
        PlayerPrefs.SetInt(PlayerPrefsCons.CHECK_LEADERBOARD, 1);
        PlayerPrefs.SetInt(PlayerPrefsCons.HIGHESTSCORE, 42);
        CheckLeaderBoard check = LeaderBoardButton();
        Host.Frame(0.1f);
        Assert.True(check.GetComponent<Animator>().GetBool("blink"));
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.CHECK_LEADERBOARD));
        Assert.Equal(42, PlayGamesPlatform.Instance.scores[LeaderBoard.GOOGLE_PLAY]);

        // Clicking stops the blink and opens the leaderboard, seen in the captured output.
        string shown = Console(() => Click(check));
        Assert.False(check.GetComponent<Animator>().GetBool("blink"));
        Assert.Contains("Leaderboard " + LeaderBoard.GOOGLE_PLAY, shown);
    }

    [Fact]
    public void LeaderBoardShowsTheLoginErrorWhenSignInFailsAndOpensWhenItSucceeds()
    {
        // Without an account, the click shows the login error, saves LOGGED_IN as 0 and opens
        // nothing. With an account, a second click hides the error and opens the leaderboard.
        PlayGamesPlatform.deviceHasAccount = false;
        CheckLeaderBoard check = LeaderBoardButton();
        Host.Frame(0.1f);
        string shown = Console(() => { Click(check); Host.Frame(0.1f); });
        Assert.True(check.unableToLogin.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.LOGGED_IN, -1));
        Assert.DoesNotContain("Leaderboard", shown);

        PlayGamesPlatform.deviceHasAccount = true;
        shown = Console(() => { Click(check); Host.Frame(0.1f); });
        Assert.False(check.unableToLogin.activeSelf);
        Assert.Contains("Leaderboard " + LeaderBoard.GOOGLE_PLAY, shown);
    }

    [Fact]
    public void J17_AchievementsButtonSignsInAndShowsThem()
    {
        CheckAchievements check = Clickable<CheckAchievements>();
        Host.Frame(0.1f);
        // The click signs in when needed and then shows the achievements.
        string shown = Console(() => { Click(check); Host.Frame(0.1f); });
        Assert.True(Social.localUser.authenticated);
        Assert.Contains("Achievements", shown);
    }
}
