/*
 * Forwards sign-in state and sign-in requests to GameManager and posts scores through Play Games
 * to one fixed leaderboard id, logging the outcome. Instance creates the object on first use and
 * returns that same object afterwards.
 */
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Posts the total score to the game's leaderboard, signed in through GameManager.
/// </summary>
public class LeaderboardManager
{
    private const string LeaderboardId = "total_score";
    private static LeaderboardManager sInstance;

    public static LeaderboardManager Instance
    {
        get { return sInstance ?? (sInstance = new LeaderboardManager()); }
    }

    public bool Authenticated
    {
        get { return GameManager.Instance.Authenticated; }
    }

    public void Authenticate()
    {
        GameManager.Instance.Authenticate();
    }

    public void PostToLeaderboard(int score)
    {
        // The int score widens to the long that ReportScore takes; the callback only logs.
        PlayGamesPlatform.Instance.ReportScore(score, LeaderboardId, (bool success) =>
        {
            Debug.Log("Score " + score + (success ? " posted" : " not posted"));
        });
    }
}
