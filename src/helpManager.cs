/*
 * Steps through five help pages. Next and Back taps move one page, and Finish on the fifth page
 * loads MENU. A tap only sets a flag, and the page chain below then uses the flag for the active
 * page. A flag is cleared only by the branch that uses it, so one with no branch for the current
 * page stays set until a page that handles it becomes active.
 */
using UnityEngine;

public class helpManager : MonoBehaviour
{
    public GameObject First;
    public GameObject Second;
    public GameObject Third;
    public GameObject Fourth;
    public GameObject Fifth;
    /// <summary>
    /// Set by taps and cleared only in the branch that moves the page.
    /// </summary>
    bool Next;
    bool Back;
    bool Finish;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit2D hit = Physics2D.Raycast(ray.origin, Camera.main.transform.forward, 100.0F);


            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == "Help_Next")
                {
					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
                    Next = true;
                }
                else if (hit.collider.gameObject.tag == "Help_Back")
                {
					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
                    Back = true;
                }
                else if (hit.collider.gameObject.tag == "Help_Finish")
                {
					SfxPlayer.instance.playSound (SfxPlayer.instance.buttonTap);
                    Finish = true;
                }
            }

        }





        //Vertical Loop////////////
        if (First.activeInHierarchy && Next)
        {
            Next = false;
            Second.SetActive(true);
            First.SetActive(false);
        }
        else if (Second.activeInHierarchy && Back)
        {
            Back = false;
            First.SetActive(true);
            Second.SetActive(false);
        }
        else if (Second.activeInHierarchy && Next)
        {
            Next = false;
            Third.SetActive(true);
            Second.SetActive(false);
        }

        else if (Third.activeInHierarchy && Back)
        {
            Back = false;
            Second.SetActive(true);
            Third.SetActive(false);
        }
        else if (Third.activeInHierarchy && Next)
        {
            Next = false;
            Fourth.SetActive(true);
            Third.SetActive(false);
        }
        else if (Fourth.activeInHierarchy && Back)
        {
            Back = false;
            Third.SetActive(true);
            Fourth.SetActive(false);
        }
        else if (Fourth.activeInHierarchy && Next)
        {
            Next = false;
            Fifth.SetActive(true);
            Fourth.SetActive(false);
        }
        else if (Fifth.activeInHierarchy && Back)
        {
            Back = false;
            Fourth.SetActive(true);
            Fifth.SetActive(false);
        }
        else if (Fifth.activeInHierarchy && Finish)
        {
            Finish = false;
            Application.LoadLevel("MENU");
        }
    }
}
