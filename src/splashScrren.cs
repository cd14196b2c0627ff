/*
 * Splash scene. Awake gets the Neocortex instance and sets totalCoins to 0 the first time the game
 * runs. Start requests leaderboard sign-in and places four sprites high above their resting
 * positions. Every frame, a splashAnimation coroutine moves the sprites down. Only the first
 * coroutine goes on: after 5 seconds it starts the background music, then polls every half second
 * until the Neocortex HTTP work is done, and finally loads MENU.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class splashScrren : MonoBehaviour {

	public GameObject char_0;
	public GameObject char_1;
	public GameObject main3;
	public GameObject Title;


	private Vector3 Char_0_init;
	private Vector3 Char_1_init;
	private Vector3 main3_init;
	private Vector3 title_init;

	private Vector3 Char_0_new;
	private Vector3 Char_1_new;
	private Vector3 main3_new;
	private Vector3 title_new;

	private float speed;

    private int loading = 0;
    private NeocortexData.Neocortex ncObj;
	void Awake(){
        Debug.Log("[MY] before calling getInstance in Awake");
        ncObj = NeocortexData.Neocortex.getInstance();
        // A missing key reads as 0, and setting it to 2 makes later launches skip this step.
        if (PlayerPrefs.GetInt("onlyOnce") == 0)
        {
            PlayerPrefs.SetInt("totalCoins", 0);
            PlayerPrefs.SetInt("onlyOnce", 2);
        }

	}
	// Use this for initialization
	void Start () {
        if (!LeaderboardManager.Instance.Authenticated) {
            LeaderboardManager.Instance.Authenticate();
        }
		// Units per second for the drop.
		speed = 20;

		Char_0_init = new Vector3 (4.75825f, -0.85749f, 0f);
		Char_1_init = new Vector3 (-5.1973f,-0.85749f, 0f);
		main3_init = new Vector3 (-0.02364f ,-0.85749f, 0f);
		title_init = new Vector3 (-0.0676f,2.77584f, 0f);
		
		// These sit 8, 16, 24 and 32 units above the resting y values (-0.85749 + 8 = 7.14251). At
		// speed 20 they reach rest after about 0.4, 0.8, 1.2 and 1.6 seconds.
		Char_0_new = new Vector3 (4.75825f, 7.14251f, 0f);
		Char_1_new = new Vector3 (-5.1973f, 15.14251f, 0f);
		main3_new = new Vector3 (-0.02364f , 23.14251f, 0f);
		title_new = new Vector3 (-0.0676f, 34.77584f, 0f);

		char_0.transform.position=Char_0_new;
		char_1.transform.position = Char_1_new;
		main3.transform.position = main3_new;
		Title.transform.position = title_new;

        loading = 0;

	}
	
	// Update is called once per frame
	void Update () {
        // Each new coroutine runs its movement code at once, so the sprites move once per frame.
        StartCoroutine("splashAnimation");
	}

    IEnumerator splashAnimation()
    {
			// A sprite keeps moving while y >= the resting y, so it stops on the first frame below
			// rest and ends up to one frame's step too low.
			if (char_0.transform.position.y > Char_0_init.y || char_0.transform.position.y == Char_0_init.y) {
				char_0.transform.Translate (Vector3.down * Time.deltaTime * speed);
			}
			if (char_1.transform.position.y > Char_1_init.y || char_1.transform.position.y == Char_1_init.y) {
				char_1.transform.Translate (Vector3.down * Time.deltaTime * speed);
			}
			if (main3.transform.position.y > main3_init.y || main3.transform.position.y == main3_init.y) {
				main3.transform.Translate (Vector3.down * Time.deltaTime * speed);
			}
			if (Title.transform.position.y > title_init.y || Title.transform.position.y == title_init.y) {
				Title.transform.Translate (Vector3.down * Time.deltaTime * speed);
			}
        // Only the first coroutine started goes on: it waits 5 seconds, then requests the music and
        // begins polling.
        if (loading++ > 0) yield break;
        yield return new WaitForSeconds(5f);
        MusicPlayer.mp.Play(MusicPlayer.mp.GameBG);
        while(true)
        {           
            if(ncObj.isHttpDone())
            {
                // break ends the polling loop, so the scene loads and the cross-promo ad call is
                // made only once.
                Application.LoadLevel("MENU");
                NeocortexData.Neocortex.onMainMenuG(NeocortexData.Neocortex.AdPlacement.CROSS_PROMO);
                break;
            }
                
            yield return new WaitForSeconds(.5f);
        }

    }

}
