/*
 * Shape of the Unity IAP receipt JSON, where Payload holds the store's own purchase JSON as a
 * string.
 */
using System;

namespace NNO.Purchasing
{
    [Serializable]
    internal class Receipt
    {
        public string Store;

        public string TransactionID;

        public string Payload;

        public Receipt()
        {
        }
    }
}
