// Stand-in for the Google Play Games plug-in and the engine's Social API it plugs into: a sign-in
// service, not rebuilt. Signing in succeeds when the device has a network; scores are kept, best
// per leaderboard, only for a signed-in player; the leaderboard UI is logged.
using System;
using System.Collections.Generic;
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
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        /// <summary>
        /// Social.Active starts out null in this stub and stays so until
        /// PlayGamesPlatform.Activate, so Social.localUser and ReportScore throw before then,
        /// unlike Unity, whose Social.Active is a default platform.
        /// </summary>
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = Application.internetReachability != NetworkReachability.NotReachable;
                Debug.Log(authenticated ? "Play Games: signed in" : "Play Games: sign-in failed, no network");
                callback(authenticated);
            }
        }

        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        internal static void Reset() { Instance = new PlayGamesPlatform(); Social.Active = null; }

        public static void Activate() { Social.Active = Instance; }

        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
            {
                best[board] = Math.Max(score, best.TryGetValue(board, out long old) ? old : long.MinValue);
                Debug.Log("Play Games: score " + score + " reported to " + board + ", best " + best[board]);
            }
            callback(user.authenticated);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("Play Games: leaderboard " + leaderboardId + (best.TryGetValue(leaderboardId, out long b) ? ", best " + b : ", no scores"));
        }
    }
}
