/*
 * Stand-in for the Google Play Games sign-in and scores service (GooglePlayGames): signing in
 * succeeds with the player name of the setting PLAYGAMES_PLAYER; scores and achievement progress
 * are kept for this run and printed when the game asks for the leaderboard or achievements screen.
 * Callbacks run on the game's main thread, at the next frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public class PlayerStats { }

        public bool authenticated { get; internal set; }
        public string userName { get { return Environment.GetEnvironmentVariable("PLAYGAMES_PLAYER") ?? "Player"; } }

        /// <summary>
        /// Sign-in here always succeeds, one frame later and with no sign-in screen, unlike Play
        /// Games, where it can fail or be cancelled.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            Host.Post(() =>
            {
                authenticated = true;
                Host.Output("[play games] signed in as " + userName);
                callback(true);
            });
        }
    }

    public class PlatformConfiguration { }

    public partial class PlayGamesPlatform : ISocialPlatform
    {
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        readonly Dictionary<string, int> steps = new Dictionary<string, int>();

        public static PlayGamesPlatform Instance { get; private set; }
        public ILocalUser localUser { get { return user; } }

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null) Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public void SignOut()
        {
            user.authenticated = false;
            Host.Output("[play games] signed out");
        }

        static void Answer(Action<bool> callback, bool success)
        {
            Host.Post(() => callback(success));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!scores.ContainsKey(board) || scores[board] < score)) scores[board] = score;
            Answer(callback, user.authenticated);
        }

        public void ReportProgress(string achievementID, double percent, Action<bool> callback)
        {
            if (user.authenticated) progress[achievementID] = Math.Max(percent, progress.GetValueOrDefault(achievementID));
            Answer(callback, user.authenticated);
        }

        public void IncrementAchievement(string achievementID, int increment, Action<bool> callback)
        {
            if (user.authenticated) steps[achievementID] = steps.GetValueOrDefault(achievementID) + increment;
            Answer(callback, user.authenticated);
        }

        public void ShowLeaderboardUI(string board)
        {
            Host.Output("[play games] leaderboard " + board + ": " +
                (scores.ContainsKey(board) ? user.userName + " " + scores[board] : "no scores"));
        }

        public void ShowAchievementsUI()
        {
            IEnumerable<string> earned = progress.Select(a => a.Key + " " + a.Value + "%")
                .Concat(steps.Select(a => a.Key + " " + a.Value + " steps"));
            Host.Output("[play games] achievements: " + (earned.Any() ? string.Join(", ", earned) : "none"));
        }
    }
}
