using UnityEngine;

/// <summary>
/// The player's viruses. superPower is set once the super power is bought.
/// </summary>
public class VirusPackage : MonoBehaviour
{
    public static bool superPower;
}
