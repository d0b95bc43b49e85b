// Stand-in for the OpenIAB in-app billing plug-in for Unity, written from SkillPanel's calls.
// There is no store here: every purchase ends in purchaseFailedEvent, so nothing is ever paid.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public enum OptionsVerifyMode
    {
        VERIFY_EVERYTHING,
    }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public Dictionary<string, string> storeKeys;
    }

    public class Purchase
    {
        public string Sku;
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public static class OpenIAB
    {
        private static readonly Dictionary<string, string> Skus = new Dictionary<string, string>();

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            Skus[storeName + "/" + sku] = storeSku;
        }

        /// <summary>The service binds, so billing is reported as supported.</summary>
        public static void init(Options options)
        {
            OpenIABEventManager.Raise(OpenIABEventManager.billingSupportedEvent);
        }

        /// <summary>Unpaid: the purchase fails.</summary>
        public static void purchaseProduct(string sku, string developerPayload)
        {
            var handler = OpenIABEventManager.purchaseFailedEvent;
            if (handler != null) { handler(-1005, "unpaid: " + sku); }
        }

        public static void consumeProduct(Purchase purchase)
        {
            var handler = OpenIABEventManager.consumePurchaseFailedEvent;
            if (handler != null) { handler("nothing to consume: " + purchase.Sku); }
        }

        public static void unbindService() { }
    }
}

public static class OpenIABEventManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<OnePF.Purchase> purchaseSucceededEvent;
    public static Action<int, string> purchaseFailedEvent;
    public static Action<OnePF.Purchase> consumePurchaseSucceededEvent;
    public static Action<string> consumePurchaseFailedEvent;

    internal static void Raise(Action handler)
    {
        if (handler != null) { handler(); }
    }
}
