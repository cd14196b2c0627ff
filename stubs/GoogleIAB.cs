// Stand-in for the Google billing plugin: there is no store here, so every purchase answers unpaid.
using System;
using UnityEngine;

public static class GoogleIAB
{
    static string[] inventory;

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB: billing set up");
    }

    public static void queryInventory(string[] skus)
    {
        inventory = skus;
    }

    public static void purchaseProduct(string sku)
    {
        if (inventory == null || Array.IndexOf(inventory, sku) < 0)
            Debug.Log("GoogleIAB: " + sku + " is not in the inventory");
        else
            Debug.Log("GoogleIAB: purchase of " + sku + " unpaid");
    }
}
