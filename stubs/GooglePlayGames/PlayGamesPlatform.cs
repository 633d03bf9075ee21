// Stand-in for the Play Games plug-in (GooglePlayGames): no game service can be had here. The
// local user signs in at once, ReportScore keeps the best score per leaderboard, and the
// leaderboard UI is a line of text. Only the members the project calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        internal static void Reset() => Instance = new PlayGamesPlatform();

        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.TryGetValue(board, out long kept) || score > kept) best[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI(string board) => Console.WriteLine(best.TryGetValue(board, out long kept)
            ? $"leaderboard {board}: best score {kept}"
            : $"leaderboard {board}: no score yet");

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}
