/*
 * Test menu that signs in through GameManager on the first Start, shows the sign-in status and
 * maps clicks on GUITextures to GameManager actions. Update reads the manager's state every frame
 * rather than caching it.
 */
using UnityEngine;

public class menuTest: MonoBehaviour {

    public GUIText userFeedBack_Text;
    public GUITexture signned_in;
    public GUITexture signned_out;
    public GUITexture showLeaderBoard;
    public GUITexture showAchivments;
    public GUITexture playButton;
    /// <summary>
    /// These two read the manager's current state each time.
    /// </summary>
    bool standBy { get { return GameManager.Instance.Authenticating; } }
    bool authenticated { get { return GameManager.Instance.Authenticated; } }
    /// <summary>
    /// Static, so reloading this scene or creating another instance does not start a second
    /// automatic sign-in.
    /// </summary>
    private static bool sAutoAuthenticate = true;

    void Start()
    {
        if (sAutoAuthenticate)
        {
            GameManager.Instance.Authenticate();
            sAutoAuthenticate = false;
        }
    }

	void Update ()
    {
        if (standBy)
        {
            userFeedBack_Text.text = "Please Wait";
            // Returns early while signing in, so clicks are ignored until authentication ends.
            return;
        }
        else if (authenticated)
        {
            userFeedBack_Text.text = "Signed in blured";

        }
		// The hit tests are independent, so a click over overlapping textures triggers every
		// matching action.
		if (Input.GetMouseButtonDown (0)) {
			if(signned_in.HitTest(Input.mousePosition))
			{
				Debug.Log ("Hite");
				GameManager.Instance.Authenticate ();
			}
            if (signned_out.HitTest(Input.mousePosition))
            {
                Debug.Log("Hite");
                GameManager.Instance.SignOut();
            }
            if (showLeaderBoard.HitTest(Input.mousePosition))
			{
				Debug.Log ("Hite");
				GameManager.Instance.ShowLeaderboardUI ();
			}
			if(showAchivments.HitTest(Input.mousePosition))
			{
				Debug.Log ("Hite");
				GameManager.Instance.ShowAchievementsUI ();
			}
			// The play button only logs.
			if(playButton.HitTest(Input.mousePosition))
			{
				Debug.Log ("Hite");
			}
		}

	}
}
