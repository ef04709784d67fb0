// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the local user
// always signs in; leaderboards are kept in memory, no network.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>Keeps the board's best score.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            best[board] = Math.Max(score, best.GetValueOrDefault(board, long.MinValue));
            callback(true);
        }

        /// <summary>
        /// Only logs each board's best score here, where Unity opens the active social platform's
        /// leaderboard UI.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            foreach (var entry in best)
                Debug.Log("Leaderboard " + entry.Key + ": " + entry.Value);
        }
    }
}
