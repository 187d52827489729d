// Stand-in for the in-app billing plug-in (IAPPlugin). No store is reached: it answers unpaid and
// never reports a purchase or a restore. Calls are logged.
using System.Collections.Generic;
using UnityEngine;

public static class IAPPlugin
{
    public static List<string> calls = new List<string>();

    public static void BuyProduct(string sku) { calls.Add("BuyProduct " + sku); Debug.Log("IAPPlugin.BuyProduct " + sku + ": not paid"); }
    public static void RestorePurchases() { calls.Add("RestorePurchases"); Debug.Log("IAPPlugin.RestorePurchases: nothing to restore"); }
}
