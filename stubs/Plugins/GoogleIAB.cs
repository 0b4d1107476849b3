// A billing stand-in for the Prime31 Google in-app billing plug-in (not its code). There is
// no store here: it answers unpaid, so nothing is ever unlocked.
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static void purchaseProduct(string sku, string developerPayload)
        {
            Debug.Log("GoogleIAB stand-in: the purchase of " + sku + " was not made (no billing here)");
        }
    }
}
