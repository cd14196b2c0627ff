using UnityEngine;

/// <summary>
/// The player's coins, kept in the stored "totalCoins": won at the end of a level, spent on
/// power-ups.
/// </summary>
public class SpecialPower : MonoBehaviour
{
    void Awake()
    {
        UIRootManger.mySpecialPower = this;
    }

    public void IncrementCoins(int coins)
    {
        PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + coins);
    }

    public void DecrementCoins(int coins)
    {
        PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") - coins);
    }
}
