using System;
using IxroNia;
using UnityEngine;

namespace Assets.Scripts.IxroNia
{
    /// <summary>
    /// The device: its language, and purchases through the store, as SkillPanel reaches it.
    /// </summary>
    public class Platforms
    {
        public GameLanguages GetDeviceLanguage()
        {
            return Application.systemLanguage == SystemLanguage.Russian ? GameLanguages.Russian : GameLanguages.English;
        }

        /// <summary>
        /// Asks the store for the product; the store's answer calls doFulfillment or onError once.
        /// </summary>
        public void Purchase(string sku, Action doFulfillment, Action<string> onError)
        {
            Action<OnePF.Purchase> succeeded = null;
            Action<int, string> failed = null;
            Action done = () =>
            {
                OpenIABEventManager.purchaseSucceededEvent -= succeeded;
                OpenIABEventManager.purchaseFailedEvent -= failed;
            };
            succeeded = purchase =>
            {
                done();
                doFulfillment();
                OnePF.OpenIAB.consumeProduct(purchase);
            };
            failed = (code, message) =>
            {
                done();
                onError(message);
            };
            OpenIABEventManager.purchaseSucceededEvent += succeeded;
            OpenIABEventManager.purchaseFailedEvent += failed;
            OnePF.OpenIAB.purchaseProduct(sku, string.Empty);
        }
    }
}
