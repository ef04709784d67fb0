// Stand-in for Unity IAP billing (UnityEngine.Purchasing): no store; every purchase and every
// restore answers "not paid", unless a test calls AnswerPaidForTests(true).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }

    public static class UnityPurchasing
    {
        static bool paid;
        static readonly HashSet<string> owned = new HashSet<string>();

        /// <summary>For tests only: makes the store answer paid (true) or not paid (false).</summary>
        public static void AnswerPaidForTests(bool answer) => paid = answer;

        /// <summary>Calls onPaid with the product id when the store answers paid.</summary>
        public static void InitiatePurchase(string productId, ProductType type, Action<string> onPaid)
        {
            Debug.Log("Store purchase " + productId + (paid ? ": paid" : ": not paid"));
            if (!paid) return;
            if (type == ProductType.NonConsumable) owned.Add(productId);
            onPaid(productId);
        }

        /// <summary>Calls onRestored with each owned non-consumable when the store answers paid.</summary>
        public static void RestoreTransactions(Action<string> onRestored)
        {
            Debug.Log("Store restore" + (paid ? ": paid" : ": not paid"));
            if (!paid) return;
            foreach (string id in owned) onRestored(id);
        }
    }
}
