// Stand-in for the Facebook SDK: a login that signs a local user in, and app requests that are
// only logged.
using UnityEngine;

public static class FB
{
    public static bool IsLoggedIn { get; private set; }
    public static string UserId { get; private set; }

    public static void Login(string scope)
    {
        IsLoggedIn = true;
        UserId = "local";
        Debug.Log("FB: logged in as " + UserId + " for " + scope);
    }

    public static void AppRequest(string message)
    {
        Debug.Log("FB: app request \"" + message + "\"");
    }
}
