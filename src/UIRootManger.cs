/*
 * Runs the in-level HUD. A tapped collider picks pause, restart or one of three powers bought with
 * coins, and each frame checks the win and lose flags to open the victory or defeat screen once. A
 * power checks the PlayerPrefs "totalCoins" balance, spends through SpecialPower, and sets a flag
 * on OtherAI, TimeUpdate or VirusPackage. Victory pays TimeUpdate.currentVlue in coins, completes
 * the level and unlocks the next through MadLevelManager, grades stars against the starting timer
 * value, and posts the score. Defeat removes one stored life, and both screens then pass through
 * HealthManger to show the lives.
 */
using UnityEngine;

using System;
public class UIRootManger : MonoBehaviour
{
    public GameObject PauseScreen;
    public GameObject VictroyScreen;
    public GameObject DefeatScreen;
    public GameObject WinOneStar;
    public GameObject WinTwoStar;
    public GameObject WinThreeStar;
    /// <summary>
    /// Static references that this class never assigns. Update and ShowVictroy call through them,
    /// so they must be set before a power tap or a win.
    /// </summary>
    public static OtherAI MyOtherAI;
    public static TimeUpdate MYTimeUpdate;
    public static VirusPackage MyVirusPackage;


    //health Manager


    public GameObject Win_Health_0;
    public GameObject Win_Health_1;
    public GameObject Win_Health_2;
    public GameObject Win_Health_3;
    public GameObject Win_Health_4;
    public GameObject Win_Health_5;


    /// <summary>
    /// Second set of six life icons, on the defeat screen. HealthManger switches it together with
    /// the Win set, so whichever screen opens shows the same count.
    /// </summary>
    public GameObject lose_Health_0;
    public GameObject lose_Health_1;
    public GameObject lose_Health_2;
    public GameObject lose_Health_3;
    public GameObject lose_Health_4;
    public GameObject lose_Health_5;

    public GameObject time_freeze;
    public GameObject enemy_freeze;
    public GameObject Super_Power;

    /// <summary>
    /// Its text must hold a plain integer when Start runs, or int.Parse throws.
    /// </summary>
    public TextMesh TimeTextMesh;
    public static int firstTime;
    public static int LoseMeFirst;

    public static int HealthVariable;
    int WinCoins;
    /// <summary>
    /// Timer value at level start, the baseline for star grading in ShowVictroy.
    /// </summary>
    int initCoins;
    int gameFinishCoins;
    public static SpecialPower mySpecialPower;
    void Awake()
    {

    }

    void Start()
    {
        WinCoins = 0;
        gameFinishCoins=0;
        // Read once, before any countdown. A text of "90" gives 90.
        initCoins = int.Parse(TimeTextMesh.text);
        // The stored lives at level start, which HealthManger shows; ShowDefeat reads them again.
        HealthVariable = PlayerPrefs.GetInt("lifeManager");
        // A level starts with no end screen shown yet and no win or loss left from the last one.
        PlayerPrefs.SetInt("firstTime", 0);
        numberSet.youWin = false;
        numberSet.youLose = false;
    }
    void Update()
    {
        // Taps are ignored while tutorial.tutorialMode is true, which level4Tutorial holds until
        // the player's first tap.
        if (Input.GetMouseButtonUp(0) && !tutorial.tutorialMode)
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit2D hit = Physics2D.Raycast(ray.origin, Camera.main.transform.forward, 100.0F);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == "Pause_Button")
                {

					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
					MusicPlayer.mp.StopMusic();
					NeocortexData.Neocortex.onPauseMenuG();
                    Debug.Log("Pause_Button");
                    // A scale of 0 stops scaled time; this class never sets it back.
                    Time.timeScale = 0;
                    PauseScreen.SetActive(true);
                }
                else if (hit.collider.gameObject.tag == "Restart_Button")
                {
					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
                    Debug.Log("Restart_Button");
                    // Reloading the scene runs Start again, which resets the end-screen flag and
                    // the win and lose flags.
                    Application.LoadLevel("levelScene");

                }
                else if (hit.collider.gameObject.tag == "other_freeze")
                {
					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
                    // More than 24 means at least 25 coins, the amount deducted. The checks below
                    // do the same for 30 and 35. The balance is read from PlayerPrefs, but the
                    // deduction goes through SpecialPower.
                    if (PlayerPrefs.GetInt("totalCoins") > 24)
                    {
                        Debug.Log("Other_freeze");
                        mySpecialPower.DecrementCoins(25);
                        MyOtherAI.FreezeOthers = true;
                    }
                }
                else if (hit.collider.gameObject.tag == "time_freeze")
                {
					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
                    if (PlayerPrefs.GetInt("totalCoins") > 29)
                    {
                        Debug.Log("time_freeze");
                        mySpecialPower.DecrementCoins(30);
                        MYTimeUpdate.FreezeMe = true;
                    }
                }
                else if (hit.collider.gameObject.tag == "superPower")
                {
					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
                    if (PlayerPrefs.GetInt("totalCoins") > 34)
                    {
                        Debug.Log("superPower");
                        mySpecialPower.DecrementCoins(35);
                        // This flag is static on VirusPackage, while the other two powers set
                        // fields on instances.
                        VirusPackage.superPower = true;
                    }
                }
            }
        }

        // The stored "firstTime" flag makes the end screens fire only once a level. Whichever of
        // win, lose or time-out comes first sets it to 1, and after that all three are skipped
        // until Start clears it for the next level.
        if (numberSet.youWin && PlayerPrefs.GetInt("firstTime")==0)
        {
            PlayerPrefs.SetInt("firstTime", 1);
            ShowVictroy();
            Debug.Log("Come On you win");
        }
        // The end-screen flag is set before each screen opens. On a frame where both youWin and
        // youLose are true, only victory shows.
        if (numberSet.youLose && PlayerPrefs.GetInt("firstTime")==0)
        {
            PlayerPrefs.SetInt("firstTime", 1);
            ShowDefeat();
            Debug.Log("Come On you youLose");
        }
        if (TimeUpdate.timeLose && PlayerPrefs.GetInt("firstTime") == 0)
        {
            PlayerPrefs.SetInt("firstTime", 1);
            ShowDefeat();
            Debug.Log("Come On you timeLose");
        }
    }
    void ShowPause()
    {
        PauseScreen.SetActive(true);
    }
    void HidePause()
    {
        PauseScreen.SetActive(false);
    }
    void ShowVictroy()
    {
        // Coins are paid from the value read here, before the zero guard. A remaining value of 0
        // pays nothing but is graded as if it were 1.
        gameFinishCoins = TimeUpdate.currentVlue;

        mySpecialPower.IncrementCoins(gameFinishCoins);
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
		
        if (MadLevelManager.MadLevel.HasNext(MadLevelManager.MadLevel.Type.Level))
        {
            MadLevelManager.MadLevelProfile.SetLocked(MadLevelManager.MadLevel.GetNextLevelName(MadLevelManager.MadLevel.Type.Level), false);
        }

        // Keeps the integer divisions below from dividing by zero.
        if (gameFinishCoins == 0)
        {
            gameFinishCoins = 1;
        }

        // Integer division grades by how much of the start value remains. With initCoins 90, a
        // remaining 50 gives 1 and three stars, 45 gives 2 and two stars, and 30 gives 3 and one
        // star. Three stars therefore need more than half left.
        if (initCoins / gameFinishCoins < 2)
        {
            // TotalScore is a running static total, and every branch also enables all lower star
            // properties. This method never disables a star property.
            numberSet.TotalScore += 3;
            WinThreeStar.SetActive(true);
            WinTwoStar.SetActive(false);
            WinOneStar.SetActive(false);

            MadLevelManager.MadLevelProfile.SetPropertyEnabled(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
            MadLevelManager.MadLevelProfile.SetPropertyEnabled(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
            MadLevelManager.MadLevelProfile.SetPropertyEnabled(MadLevelManager.MadLevel.currentLevelName, "star_3", true);
        }
        else if (initCoins / gameFinishCoins == 2)
        {
            numberSet.TotalScore += 2;
            WinThreeStar.SetActive(false);
            WinTwoStar.SetActive(true);
            WinOneStar.SetActive(false);

            MadLevelManager.MadLevelProfile.SetPropertyEnabled(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
            MadLevelManager.MadLevelProfile.SetPropertyEnabled(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
        }

        else if (initCoins / gameFinishCoins > 2)
        {
            numberSet.TotalScore++;
            WinThreeStar.SetActive(false);
            WinTwoStar.SetActive(false);
            WinOneStar.SetActive(true);
            MadLevelManager.MadLevelProfile.SetPropertyEnabled(MadLevelManager.MadLevel.currentLevelName, "star_1", true);

        }
        VictroyScreen.SetActive(true);

        // Posts the running total, not this level's stars.
        LeaderboardManager.Instance.PostToLeaderboard(numberSet.TotalScore);
        // A win leaves the life count alone, so HealthManger shows the HealthVariable read in
        // Start.
        HealthManger();
    }
    void HideVictroy()
    {
        VictroyScreen.SetActive(false);
    }
    void ShowDefeat()
    {
		// There is no lower bound here: from 0 the stored count becomes -1, which no HealthManger
		// branch matches, so the icons stay as they were.
		PlayerPrefs.SetInt ("lifeManager", PlayerPrefs.GetInt ("lifeManager") - 1);
		HealthVariable = PlayerPrefs.GetInt ("lifeManager");
        DefeatScreen.SetActive(true);
		Debug.Log ("health"+HealthVariable);
		HealthManger ();
    }
    void HideDefeat()
    {
        DefeatScreen.SetActive(false);
    }


    /// <summary>
    /// Shows one icon per set for values 0 to 5; any other value changes nothing.
    /// </summary>
    void HealthManger()
    {
        if (HealthVariable == 1)
        {
            Win_Health_0.SetActive(false);
            Win_Health_1.SetActive(true);
            Win_Health_2.SetActive(false);
            Win_Health_3.SetActive(false);
            Win_Health_4.SetActive(false);
            Win_Health_5.SetActive(false);

            lose_Health_0.SetActive(false);
            lose_Health_1.SetActive(true);
            lose_Health_2.SetActive(false);
            lose_Health_3.SetActive(false);
            lose_Health_4.SetActive(false);
            lose_Health_5.SetActive(false);
        }
        else if (HealthVariable == 2)
        {
            Win_Health_0.SetActive(false);
            Win_Health_1.SetActive(false);
            Win_Health_2.SetActive(true);
            Win_Health_3.SetActive(false);
            Win_Health_4.SetActive(false);
            Win_Health_5.SetActive(false);

            lose_Health_0.SetActive(false);
            lose_Health_1.SetActive(false);
            lose_Health_2.SetActive(true);
            lose_Health_3.SetActive(false);
            lose_Health_4.SetActive(false);
            lose_Health_5.SetActive(false);
        }
        else if (HealthVariable == 3)
        {
            Win_Health_0.SetActive(false);
            Win_Health_1.SetActive(false);
            Win_Health_2.SetActive(false);
            Win_Health_3.SetActive(true);
            Win_Health_4.SetActive(false);
            Win_Health_5.SetActive(false);

            lose_Health_0.SetActive(false);
            lose_Health_1.SetActive(false);
            lose_Health_2.SetActive(false);
            lose_Health_3.SetActive(true);
            lose_Health_4.SetActive(false);
            lose_Health_5.SetActive(false);
        }
        else if (HealthVariable == 4)
        {
            Win_Health_0.SetActive(false);
            Win_Health_1.SetActive(false);
            Win_Health_2.SetActive(false);
            Win_Health_3.SetActive(false);
            Win_Health_4.SetActive(true);
            Win_Health_5.SetActive(false);

            lose_Health_0.SetActive(false);
            lose_Health_1.SetActive(false);
            lose_Health_2.SetActive(false);
            lose_Health_3.SetActive(false);
            lose_Health_4.SetActive(true);
            lose_Health_5.SetActive(false);
        }
        else if (HealthVariable == 5)
        {
            Win_Health_0.SetActive(false);
            Win_Health_1.SetActive(false);
            Win_Health_2.SetActive(false);
            Win_Health_3.SetActive(false);
            Win_Health_4.SetActive(false);
            Win_Health_5.SetActive(true);
            lose_Health_0.SetActive(false);
            lose_Health_1.SetActive(false);
            lose_Health_2.SetActive(false);
            lose_Health_3.SetActive(false);
            lose_Health_4.SetActive(false);
            lose_Health_5.SetActive(true);
        }
        else if (HealthVariable == 0)
        {
            Win_Health_0.SetActive(true);
            Win_Health_1.SetActive(false);
            Win_Health_2.SetActive(false);
            Win_Health_3.SetActive(false);
            Win_Health_4.SetActive(false);
            Win_Health_5.SetActive(false);

            lose_Health_0.SetActive(true);
            lose_Health_1.SetActive(false);
            lose_Health_2.SetActive(false);
            lose_Health_3.SetActive(false);
            lose_Health_4.SetActive(false);
            lose_Health_5.SetActive(false);
        }
    }
}
