using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Play Games sign-in, leaderboards and achievements for the menu.
/// </summary>
public class GameManager
{
    private static GameManager sInstance;
    private bool mAuthenticating = false;

    public static GameManager Instance
    {
        get { return sInstance ?? (sInstance = new GameManager()); }
    }

    /// <summary>True while a sign-in is under way.</summary>
    public bool Authenticating
    {
        get { return mAuthenticating; }
    }

    public bool Authenticated
    {
        get { return PlayGamesPlatform.Instance.IsAuthenticated(); }
    }

    /// <summary>Does nothing while signed in or signing in.</summary>
    public void Authenticate()
    {
        if (Authenticated || mAuthenticating)
            return;

        mAuthenticating = true;
        PlayGamesPlatform.Instance.Authenticate((bool success) =>
        {
            mAuthenticating = false;
            Debug.Log("Sign-in " + (success ? "succeeded" : "failed"));
        });
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public void ShowLeaderboardUI()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

    public void ShowAchievementsUI()
    {
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }
}
