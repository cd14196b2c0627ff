/*
 * Each frame shows the one life icon among six that matches the stored "lifeManager" count.
 * Escape, which is also how Unity reports the Android back button, loads MENU, and every tap
 * release plays the tap sound.
 */
using UnityEngine;

public class levelHealthManager : MonoBehaviour
{
    public GameObject Health_0;
    public GameObject Health_1;
    public GameObject Health_2;
    public GameObject Health_3;
    public GameObject Health_4;
    public GameObject Health_5;

    public GUITexture slide_left;
    public GUITexture slide_right;
    // Use this for initialization
    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("lifeManager"));

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
			// Notifies NeocortexData before leaving for MENU.
			NeocortexData.Neocortex.onMainMenuG();

            Application.LoadLevel("MENU");
        }
		if (Input.GetMouseButtonUp (0)) {
			// Plays for every release, whatever was tapped.
			SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
		}
        // The stored count is reread for each test. Values outside 0 to 5 match no branch and
        // leave the icons as they were.
        if (PlayerPrefs.GetInt("lifeManager") == 0)
        {
            Health_0.SetActive(true);
            Health_1.SetActive(false);
            Health_2.SetActive(false);
            Health_3.SetActive(false);
            Health_4.SetActive(false);
            Health_5.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("lifeManager") == 1)
        {
            Health_0.SetActive(false);
            Health_1.SetActive(true);
            Health_2.SetActive(false);
            Health_3.SetActive(false);
            Health_4.SetActive(false);
            Health_5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("lifeManager") == 2)
        {
            Health_0.SetActive(false);
            Health_1.SetActive(false);
            Health_2.SetActive(true);
            Health_3.SetActive(false);
            Health_4.SetActive(false);
            Health_5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("lifeManager") == 3)
        {
            Health_0.SetActive(false);
            Health_1.SetActive(false);
            Health_2.SetActive(false);
            Health_3.SetActive(true);
            Health_4.SetActive(false);
            Health_5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("lifeManager") == 4)
        {
            Health_0.SetActive(false);
            Health_1.SetActive(false);
            Health_2.SetActive(false);
            Health_3.SetActive(false);
            Health_4.SetActive(true);
            Health_5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("lifeManager") == 5)
        {
            Health_0.SetActive(false);
            Health_1.SetActive(false);
            Health_2.SetActive(false);
            Health_3.SetActive(false);
            Health_4.SetActive(false);
            Health_5.SetActive(true);
        }

    }
}
