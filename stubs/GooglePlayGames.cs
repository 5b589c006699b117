// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) and the Google
// Play Games plug-in (GooglePlayGames, GooglePlayGames.BasicApi): there is no sign-in service, so
// sign-in answers at the end of the next frame (at once when signed in already) and succeeds unless
// the host says the device has no account, scores and achievement progress are kept in memory, and
// the two Show calls print what they show to a signed-in user.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }
}

namespace UnityEngine
{
    /// <summary>Routes every call to the active platform.</summary>
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        /// <summary>Set by the host: false makes every sign-in fail.</summary>
        public static bool deviceHasAccount = true;
        static PlayGamesPlatform instance;
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            if (authenticated) callback(true);
            else Host.replies.Add(() => callback(authenticated = deviceHasAccount));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated) scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated) this.progress[achievementID] = progress;
            callback(authenticated);
        }

        public void ShowAchievementsUI()
        {
            if (authenticated) Console.WriteLine("Achievements: " + string.Join(", ", progress.Keys));
        }

        public void ShowLeaderboardUI(string board)
        {
            if (authenticated) Console.WriteLine("Leaderboard " + board + ": " + scores.GetValueOrDefault(board));
        }
    }
}
