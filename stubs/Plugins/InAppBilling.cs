// Stand-in for the app store's in-app billing plug-in: nothing is ever paid; only a test's own call reports a paid purchase.
using System;
using UnityEngine;

public static class InAppBilling
{
    // The listener the game registered: product ID, title, description, localized price.
    static Action<string, string, string, string> s_purchaseListener;

    static InAppBilling()
    {
        Engine.Resetting += ResetStandIn;
    }

    /// <summary>The game says where completed purchases are reported.</summary>
    public static void SetPurchaseListener(Action<string, string, string, string> purchaseListener)
    {
        s_purchaseListener = purchaseListener;
    }

    /// <summary>Test side: reports the product as paid to the registered listener.</summary>
    public static void ReportPaid(string productID)
    {
        Debug.Log("Billing: " + productID + " paid");
        if (s_purchaseListener != null)
        {
            s_purchaseListener(productID, productID, string.Empty, string.Empty);
        }
    }

    /// <summary>No listener (also on Engine.Reset).</summary>
    public static void ResetStandIn()
    {
        s_purchaseListener = null;
    }
}
