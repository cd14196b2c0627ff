// Stand-in for the Play Games plugin: signs a local player in at once, signs out, keeps each
// leaderboard's best score, and logs what its leaderboard and achievements screens would show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;
        bool authenticated;
        Dictionary<string, long> best = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform()); }
        }

        /// <summary>
        /// Signs in at once and calls back true before returning, while the real plugin signs in
        /// asynchronously and can report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: local player signed in");
            callback(true);
        }

        public bool IsAuthenticated()
        {
            return authenticated;
        }

        public void SignOut()
        {
            authenticated = false;
            Debug.Log("Play Games: signed out");
        }

        public void ReportScore(long score, string leaderboard, Action<bool> callback)
        {
            long old;
            if (authenticated && (!best.TryGetValue(leaderboard, out old) || score > old))
                best[leaderboard] = score;
            callback(authenticated);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Play Games leaderboards:");
            foreach (KeyValuePair<string, long> board in best)
                Debug.Log(board.Key + ": " + board.Value);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games achievements: none unlocked");
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }

    public class TurnBasedMatch { }
}
