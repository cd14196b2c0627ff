/*
 * Each tagged circle keeps a number in its TextMesh that grows by 1 every 2 seconds. The number
 * does not grow on free circles, while MyOtherAI freezes others, or in tutorial mode. Every frame,
 * each instance also checks the whole scene. If no other, sec_other or the_other objects remain,
 * the player wins; if no player objects remain, the player loses. The result is published through
 * the static youWin and youLose after a 2 second delay. The static gamewinads and gameloseads let
 * the game-over ad fire only once.
 */
using UnityEngine;
using System.Collections;

public class numberSet : MonoBehaviour {

	private float NumberValue;
	public GameObject GUIGameObject;
	public GameObject Num_Circle;

	private GameObject[] FindAllFree;
	private GameObject[] FindAllOther;
	private GameObject[] findAllPlayer;

    private GameObject[] findAllSec_other;
    private GameObject[] findAllThe_other;


	public GameObject Circle;
	public static bool youWin = false;
	public static bool youLose;

	private float counterValue=2f;

	public static TimeUpdate MyTimeUpdate;

	private bool completed;

	public static OtherAI MyOtherAI;

	public static int TotalScore;
	
	public static int gamewinads;
	public static int gameloseads;
	
	void Awake ()
	{
	}

	// Use this for initialization
	void Start () {
		if (this.gameObject.tag == "player") {
			// int.Parse throws if the text is not an integer. Any tag not listed leaves
			// NumberValue at 0, and the text is then overwritten with "0".
			NumberValue = int.Parse(GUIGameObject.GetComponent<TextMesh> ().text);
		} else if (this.gameObject.tag == "other") {
			NumberValue = int.Parse(GUIGameObject.GetComponent<TextMesh> ().text);
		} else if (this.gameObject.tag == "free") {
			NumberValue = int.Parse(GUIGameObject.GetComponent<TextMesh> ().text);
		} else if (this.gameObject.tag == "sec_other") {
			NumberValue = int.Parse(GUIGameObject.GetComponent<TextMesh> ().text);
		} else if (this.gameObject.tag == "the_other") {
			NumberValue = int.Parse(GUIGameObject.GetComponent<TextMesh> ().text);
		}

		GUIGameObject.GetComponent<TextMesh> ().text = NumberValue.ToString ();


	}
	
	// Update is called once per frame
	void Update ()
	{
		// The number lives only in the TextMesh text, which is re-read every frame, so an edit to
		// the text from elsewhere is picked up here.
		int value = int.Parse (GUIGameObject.GetComponent<TextMesh> ().text);

		// The counter is reset only when an increment happens. On free circles, or while frozen,
		// it keeps falling below 0, so the increment fires on the first frame after the freeze or
		// tutorial ends.
		counterValue -= Time.deltaTime;

		// Short-circuiting means MyOtherAI is read only once the counter has expired on a non-free
		// object; it must be assigned by then.
		if (counterValue <= 0 && this.gameObject.tag != "free" && MyOtherAI.FreezeOthers == false
            && tutorial.tutorialMode == false) {
						value += 1;
						counterValue = 2f;

				}

		GUIGameObject.GetComponent<TextMesh> ().text = value.ToString ();

		gameFinish ();
	}

	void gameFinish ()
	{
		FindAllFree = GameObject.FindGameObjectsWithTag ("free");
		FindAllOther = GameObject.FindGameObjectsWithTag ("other");
		findAllPlayer = GameObject.FindGameObjectsWithTag ("player");

		findAllSec_other = GameObject.FindGameObjectsWithTag ("sec_other");
		findAllThe_other = GameObject.FindGameObjectsWithTag ("the_other");

		// Win is checked first, so a scene with no player and no opponents counts as a win.
		if (FindAllOther.Length == 0 && findAllSec_other.Length == 0 && findAllThe_other.Length == 0) {
			if (gamewinads == 0) {
				gamewinads = 1;
				NeocortexData.Neocortex.onGameoverG (NeocortexData.Neocortex.AdPlacement.INTERSTITIAL_ONE);
			}
			// This runs every frame while the condition holds, so overlapping coroutines start;
			// each one sets youWin after 2 seconds.
			StartCoroutine ("gameWin");
			
		}

		else if (findAllPlayer.Length == 0) {
			if (gameloseads == 0) {
				gameloseads = 1;
				NeocortexData.Neocortex.onGameoverG (NeocortexData.Neocortex.AdPlacement.INTERSTITIAL_ONE);
			}
			StartCoroutine("gameLose");
			
		} else {	
			// Both flags are cleared whenever the game is still undecided.
			youWin = false;
			youLose = false;
		}

	}

	IEnumerator gameWin()
	{
		yield return new WaitForSeconds (2f);
		youWin=true;
	}
	IEnumerator gameLose()
	{
		yield return new WaitForSeconds (2f);
		youLose=true;
	}
}
