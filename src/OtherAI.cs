using UnityEngine;

/// <summary>
/// The enemies' side of a level. While FreezeOthers is set, no circle grows.
/// </summary>
public class OtherAI : MonoBehaviour
{
    public bool FreezeOthers = false;

    void Awake()
    {
        UIRootManger.MyOtherAI = this;
        numberSet.MyOtherAI = this;
    }
}
