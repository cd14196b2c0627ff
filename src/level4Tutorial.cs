/*
 * Shows the hand and text hints and holds tutorial.tutorialMode true until the player's first tap
 * release. From then on it hides them and clears the mode every frame, and UIRootManger handles
 * taps again.
 */
using UnityEngine;

public class level4Tutorial : MonoBehaviour
{
    public GameObject handMovement;
    public GameObject textTutorial;
    /// <summary>
    /// 0 until the first release, then 1 for the life of the object.
    /// </summary>
    int counter;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (counter == 0)
        {
            tutorial.tutorialMode = true;
            handMovement.SetActive(true);
            textTutorial.SetActive(true);
            if (Input.GetMouseButtonUp(0))
            {
                counter = 1;
            }
        }
        else
        {
            tutorial.tutorialMode = false;
            handMovement.SetActive(false);
            textTutorial.SetActive(false);
        }
    }
}
