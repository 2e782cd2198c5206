// Stand-in for the in-app billing plug-in: there is no store here, so every purchase is answered
// as canceled.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("tests")]

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);

    void PurchaseCanceled(string sku);
}

public static class PELDERIXInAppPurchases
{
    // Set only by the tests, to see what a paid purchase does.
    internal static bool paid;

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("purchase " + id + (paid ? ": paid" : ": canceled"));
        if (paid)
        {
            listener.PurchaseSuccessful(id);
        }
        else
        {
            listener.PurchaseCanceled(id);
        }
    }
}
