// Stand-in for the app store's billing service: every purchase answers unpaid. Only a test's own
// call may make it answer paid.
using UnityEngine;

namespace Billing
{
    public static class Store
    {
        static bool paid;

        /// <summary>For tests only: no start, setting, scene or example calls it.</summary>
        public static void AnswerPaidInTests(bool value) { paid = value; }

        public static bool Buy(string productId)
        {
            Host.Record("Store asked for " + productId + ": " + (paid ? "paid" : "unpaid"));
            return paid;
        }
    }
}
