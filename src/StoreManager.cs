/*
 * Runs a store of four pages (clock freeze, enemies freeze, super power, life gain) that the
 * player steps through with left and right taps. A buy tap starts a Google Play purchase, and a
 * back tap either loads the menu scene or hides the page and restarts time. Awake starts the
 * billing plugin and queries the product list. Each frame, Update reads the stored life count from
 * the PlayerPrefs key "lifeManager", handles at most one tap, then redraws the life icons and
 * advances the refill timer. While fewer than five lives are stored, the timer in FreezeCounter
 * counts down and adds one life each time it reaches zero.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// The four store pages run left to right as clockFreeze, EnemiesFreeze, superPower, lifeGain.
    /// Update decides which page is shown by testing which one is active, in that order, so if two
    /// were active the earlier one would win.
    /// </summary>
    public GameObject clockFreeze;

    public GameObject EnemiesFreeze;
    public GameObject superPower;
    public GameObject lifeGain;
    /// <summary>
    /// Life icons for 0 to 5 stored lives on the life gain page. StoreHealthFunction keeps the one
    /// matching the count on and the rest off.
    /// </summary>
    public GameObject lifeGain_Health_0;
    public GameObject lifeGain_Health_1;
    public GameObject lifeGain_Health_2;
    public GameObject lifeGain_Health_3;
    public GameObject lifeGain_Health_4;
    public GameObject lifeGain_Health_5;
    /// <summary>
    /// Shows FreezeCounter as whole seconds; it is written only when it is set.
    /// </summary>
    public GUIText clockText;
    public GameObject FaceBook;
    /// <summary>
    /// Static, and never assigned in this class. The fb tap on the life gain page calls through it,
    /// so it has to be set before that tap.
    /// </summary>
    public static FaceBookManager MyFaceBookManager;
    /// <summary>
    /// Seconds left until the next life is added. The countdown uses the scaled Time.deltaTime, so
    /// it stands still while Time.timeScale is 0.
    /// </summary>
    public float FreezeCounter;
    int tempCoins;
    /// <summary>
    /// Copy of the stored life count, refreshed at the top of every Update. StoreHealthFunction and
    /// clockTimeManager both see the value from before any refill made in the same frame.
    /// </summary>
    int healthvalue;

    void Awake()
    {
        Debug.Log("Awake");
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        // Billing starts here in Awake, so it is ready before any Update can reach
        // purchaseProduct.
        GoogleIAB.init(key);

        // Product ids asked of the store. The buy taps below pass ids from this list to
        // purchaseProduct.
        string[] craft = new string[] { "com.nordaro.spin.coin1", "com.nordaro.spin.coin2", "com.nordaro.spin.coin3", "com.nordaro.spin.coin4", "com.nordaro.spin.coin5" };
        GoogleIAB.queryInventory(craft);
    }
    void Start()
    {

        Debug.Log("FreezeCounter");
        // 600 seconds is ten minutes at a time scale of 1.
        FreezeCounter = 600;
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame so that a life added by clockTimeManager, or by other scripts, shows up
        // at once.
        healthvalue = PlayerPrefs.GetInt("lifeManager");
        if (clockText != null)
        {
            // The cast truncates toward zero, so 599.7 seconds shows as "599".
            clockText.text = ((int)(FreezeCounter)).ToString();

        }

        // Taps count on release. A ray is cast from the camera through the touch point, and the
        // tag of the 2D collider it hits, within 100 units, picks the button.
        if (Input.GetMouseButtonUp(0))
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit2D hit = Physics2D.Raycast(ray.origin, Camera.main.transform.forward, 100.0F);


            if (hit.collider != null)
            {
                // Only the branch for the first active page runs, so one tap acts on one page
                // only.
                if (clockFreeze.activeInHierarchy)
                {
                    Debug.Log("clockFreeze");
                    // Right moves to the next page by turning it on and the other three off.
                    if (hit.collider.gameObject.tag == "store_right")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        clockFreeze.SetActive(false);
                        EnemiesFreeze.SetActive(true);
                        superPower.SetActive(false);
                        lifeGain.SetActive(false);
                        Debug.Log("clock freeze right");
                    }
                    else if (hit.collider.gameObject.tag == "store_buy")
                    {
                        Debug.Log("clock freeze buy");
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        tempCoins = 30;
                        // This branch only starts the purchase through the billing plugin; nothing
                        // here grants anything.
                        GoogleIAB.purchaseProduct("com.nordaro.spin.coin1");
                    }
                    else if (hit.collider.gameObject.tag == "store_back")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        // When the loaded scene has build index 2, back returns to MENU. Otherwise
                        // the page is hidden in place and Time.timeScale is set back to 1 so the
                        // game behind it runs again.
                        if (Application.loadedLevel == 2)
                        {


                            Application.LoadLevel("MENU");
                        }
                        else
                        {
                            clockFreeze.SetActive(false);
                            Time.timeScale = 1;
                        }
                        Debug.Log("clock freeze back");
                    }

                }
                else if (EnemiesFreeze.activeInHierarchy)
                {
                    Debug.Log("EnemiesFreeze");
                    // Left from this page returns to clockFreeze.
                    if (hit.collider.gameObject.tag == "store_left")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        clockFreeze.SetActive(true);
                        EnemiesFreeze.SetActive(false);
                        superPower.SetActive(false);
                        lifeGain.SetActive(false);
                        Debug.Log("EnemiesFreeze freeze left");
                    }
                    else if (hit.collider.gameObject.tag == "store_right")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        clockFreeze.SetActive(false);
                        EnemiesFreeze.SetActive(false);
                        superPower.SetActive(true);
                        lifeGain.SetActive(false);
                        Debug.Log("EnemiesFreeze freeze store_right");
                    }
                    else if (hit.collider.gameObject.tag == "store_buy")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        tempCoins = 25;
                        GoogleIAB.purchaseProduct("com.nordaro.spin.coin2");
                        Debug.Log("EnemiesFreeze freeze store_buy");
                    }
                    else if (hit.collider.gameObject.tag == "store_back")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        if (Application.loadedLevel == 2)
                        {


                            Application.LoadLevel("MENU");
                        }
                        else
                        {
                            EnemiesFreeze.SetActive(false);
                            Time.timeScale = 1;
                        }
                        Debug.Log("EnemiesFreeze freeze store_back");
                    }
                }
                else if (superPower.activeInHierarchy)
                {
                    Debug.Log("superPower");
                    // Left from this page returns to EnemiesFreeze, and right goes on to lifeGain.
                    if (hit.collider.gameObject.tag == "store_left")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        clockFreeze.SetActive(false);
                        EnemiesFreeze.SetActive(true);
                        superPower.SetActive(false);
                        lifeGain.SetActive(false);
                        Debug.Log("EnemiesFreeze freeze left");
                    }
                    else if (hit.collider.gameObject.tag == "store_right")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        clockFreeze.SetActive(false);
                        EnemiesFreeze.SetActive(false);
                        superPower.SetActive(false);
                       
                            lifeGain.SetActive(true);
                        
                        Debug.Log("EnemiesFreeze freeze store_right");
                    }
                    else if (hit.collider.gameObject.tag == "store_buy")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        tempCoins = 35;
                        GoogleIAB.purchaseProduct("com.nordaro.spin.coin2");
                        Debug.Log("EnemiesFreeze freeze store_buy");
                    }
                    else if (hit.collider.gameObject.tag == "store_back")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        if (Application.loadedLevel == 2)
                        {


                            Application.LoadLevel("MENU");
                        }
                        else
                        {
                            superPower.SetActive(false);
                            Time.timeScale = 1;
                        }
                        Debug.Log("EnemiesFreeze freeze store_back");
                    }
                }
                else if (lifeGain != null && lifeGain.activeInHierarchy)
                {
                    Debug.Log("lifeGain");
                    if (hit.collider.gameObject.tag == "store_left")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        clockFreeze.SetActive(false);
                        EnemiesFreeze.SetActive(false);
                        superPower.SetActive(true);
                        lifeGain.SetActive(false);
                        Debug.Log("EnemiesFreeze freeze left");
                    }
                    else if (hit.collider.gameObject.tag == "store_buy")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        tempCoins = 35;
                        GoogleIAB.purchaseProduct("com.nordaro.spin.coin2");
                        Debug.Log("EnemiesFreeze freeze store_buy");

                    }
                    else if (hit.collider.gameObject.tag == "store_back")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        if (Application.loadedLevel == 2)
                        {


                            Application.LoadLevel("MENU");
                        }
                        else
                        {
                            lifeGain.SetActive(false);
                            Time.timeScale = 1;
                        }
                        Debug.Log("EnemiesFreeze freeze store_back");
                    }
                    else if (hit.collider.gameObject.tag == "store_fb")
                    {
                        SfxPlayer.instance.playSound(SfxPlayer.instance.buttonTap);
                        Debug.Log("EnemiesFreeze freeze store_fb");
                        // If no user is logged in, the tap only starts login; a second tap after
                        // login sends the invite.
                        if (FB.IsLoggedIn)
                        {
                            Debug.Log("Logged in. ID: " + FB.UserId);
                            MyFaceBookManager.invite();
                        }
                        else
                        {
                            MyFaceBookManager.CallFBLogin();
                        }
                    }
                }
            }
        }

        // Both calls run every frame whether or not a tap happened and whichever page is shown.
        // The life regenerates even while the store is idle.
        StoreHealthFunction();

            clockTimeManager();
    }

    /// <summary>
    /// A branch runs only when healthvalue matches and that branch's own icon is set. Values
    /// outside 0 to 5 match nothing, and the icons stay as they were.
    /// </summary>
    void StoreHealthFunction()
    {
        if (healthvalue == 0 && lifeGain_Health_0 != null)
        {
            lifeGain_Health_0.SetActive(true);
            lifeGain_Health_1.SetActive(false);
            lifeGain_Health_2.SetActive(false);
            lifeGain_Health_3.SetActive(false);
            lifeGain_Health_4.SetActive(false);
            lifeGain_Health_5.SetActive(false);
        }
        else if (healthvalue == 1 && lifeGain_Health_1 != null)
        {
            lifeGain_Health_0.SetActive(false);
            lifeGain_Health_1.SetActive(true);
            lifeGain_Health_2.SetActive(false);
            lifeGain_Health_3.SetActive(false);
            lifeGain_Health_4.SetActive(false);
            lifeGain_Health_5.SetActive(false);
        }
        else if (healthvalue == 2 && lifeGain_Health_2 != null)
        {
            lifeGain_Health_0.SetActive(false);
            lifeGain_Health_1.SetActive(false);
            lifeGain_Health_2.SetActive(true);
            lifeGain_Health_3.SetActive(false);
            lifeGain_Health_4.SetActive(false);
            lifeGain_Health_5.SetActive(false);
        }
        else if (healthvalue == 3 && lifeGain_Health_3 != null)
        {
            lifeGain_Health_0.SetActive(false);
            lifeGain_Health_1.SetActive(false);
            lifeGain_Health_2.SetActive(false);
            lifeGain_Health_3.SetActive(true);
            lifeGain_Health_4.SetActive(false);
            lifeGain_Health_5.SetActive(false);
        }
        else if (healthvalue == 4 && lifeGain_Health_4 != null)
        {
            lifeGain_Health_0.SetActive(false);
            lifeGain_Health_1.SetActive(false);
            lifeGain_Health_2.SetActive(false);
            lifeGain_Health_3.SetActive(false);
            lifeGain_Health_4.SetActive(true);
            lifeGain_Health_5.SetActive(false);
        }
        else if (healthvalue == 5 && lifeGain_Health_5 != null)
        {
            Debug.Log(gameObject.name);
            lifeGain_Health_0.SetActive(false);
            lifeGain_Health_1.SetActive(false);
            lifeGain_Health_2.SetActive(false);
            lifeGain_Health_3.SetActive(false);
            lifeGain_Health_4.SetActive(false);
            lifeGain_Health_5.SetActive(true);
        }
    }

    /// <summary>
    /// Works only while fewer than five lives are stored; at five or more, FreezeCounter keeps its
    /// current value. For example, with 3 lives and 0.01 seconds left, a 0.02 second frame leaves
    /// -0.01, and on the next frame the stored count becomes 4 and the counter restarts at 600. The
    /// increment rereads PlayerPrefs instead of using healthvalue, so it adds to whatever is stored
    /// at that moment.
    /// </summary>
    void clockTimeManager()
    {

        if (healthvalue < 5)
        {
            if (FreezeCounter <= 0)
            {
                Debug.Log("exit");
                PlayerPrefs.SetInt("lifeManager", PlayerPrefs.GetInt("lifeManager") + 1);

                FreezeCounter = 600;

            }
            else
            {

                FreezeCounter -= Time.deltaTime;
            }
        }

    }

}
