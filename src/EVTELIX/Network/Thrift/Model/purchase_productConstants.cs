/*
 * Product identifier strings for access-all and gold pass purchases. These include the lifetime
 * variant and its monthly and yearly discount variants. Callers compare them against store product
 * IDs.
 */
using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public static class purchase_productConstants
  {
    public const string PRODUCT_ID_ACCESS_ALL = "nno.access.all";
    public const string PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME = "nno.gold.lifetime.pass";
    public const string PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME_DISCOUNT_MONTHLY = "nno.gold.lifetime.pass.discount.monthly";
    public const string PRODUCT_ID_SUBSCRIPTION_GOLD_PASS_LIFETIME_DISCOUNT_YEARLY = "nno.gold.lifetime.pass.discount.yearly";
  }
}
