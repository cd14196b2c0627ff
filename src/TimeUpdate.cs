using UnityEngine;

/// <summary>
/// The level clock, on the label that shows it. It counts the label's number down by one a second
/// of scaled time, unless FreezeMe is set, and at 0 sets timeLose.
/// </summary>
public class TimeUpdate : MonoBehaviour
{
    public bool FreezeMe;
    public static int currentVlue;
    public static bool timeLose;
    float counter = 1f;

    void Awake()
    {
        UIRootManger.MYTimeUpdate = this;
        numberSet.MyTimeUpdate = this;
    }

    void Start()
    {
        currentVlue = int.Parse(GetComponent<TextMesh>().text);
        timeLose = false;
    }

    void Update()
    {
        if (FreezeMe || currentVlue == 0)
            return;

        counter -= Time.deltaTime;
        if (counter <= 0)
        {
            counter += 1f;
            currentVlue--;
            GetComponent<TextMesh>().text = currentVlue.ToString();
            if (currentVlue == 0)
                timeLose = true;
        }
    }
}
