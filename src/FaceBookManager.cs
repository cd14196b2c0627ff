using UnityEngine;

/// <summary>
/// Facebook login and invites, for the store's life page.
/// </summary>
public class FaceBookManager : MonoBehaviour
{
    void Awake()
    {
        StoreManager.MyFaceBookManager = this;
    }

    public void CallFBLogin()
    {
        FB.Login("public_profile,user_friends");
    }

    public void invite()
    {
        FB.AppRequest("Come and play with me");
    }
}
