/*
 * Purchase failure reasons, valued 0 to 7 in declaration order.
 */
using System;
using UnityEngine;

namespace EVTELIX.Network.Thrift.Model
{
    /**
 * <summary>Enum representing all possible purchase failure reasons.</summary>
 */
    public enum PurchaseCancelReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        /// <summary>
        /// Unknown is 7, so a default or zero value reads as PurchasingUnavailable, not Unknown.
        /// </summary>
        Unknown
    }
}
