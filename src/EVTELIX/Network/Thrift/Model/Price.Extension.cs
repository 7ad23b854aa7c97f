/*
 * Adds arithmetic helpers to Price for formatting, testing for emptiness, summing, discounting and
 * scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVTELIX.Network.Thrift.Model
{
  public partial class Price
  {
    public static string Format(int amount) {
      // Uses the current culture's group separator with no decimals, so 1234567 prints as
      // 1,234,567 under an English culture.
      return string.Format("{0:n0}", amount);
    }

    public bool IsZero() {
      // Null maps count as empty. A negative coupon count makes the price non-zero, but a
      // consumable only counts when its count is above zero.
      return Amount == 0 && PremiumAmount == 0 && !HaveConsumables() &&
             (Coupons == null || Coupons.Values.All(v => v == 0));
    }

    public bool HaveConsumables() {
      return Consumables != null && Consumables.Values.Any(v => v > 0);
    }

    public void Add(Price other) {
      if (other == null) {
        return;
      }
      Amount += other.Amount;
      PremiumAmount += other.PremiumAmount;
      if (other.Consumables != null) {
        // When a dictionary already exists, Merge writes into it, so anything else holding that
        // dictionary also sees the new counts.
        Consumables = Merge(Consumables, other.Consumables, 1);
      }
      if (other.Coupons != null) {
        Coupons = Merge(Coupons, other.Coupons, 1);
      }
    }

    // Takes a discount off: the amounts don't go below zero.
    public void Take(Price other) {
      if (other == null) {
        return;
      }
      Amount = Math.Max(0, Amount - other.Amount);
      PremiumAmount = Math.Max(0, PremiumAmount - other.PremiumAmount);
    }

    public Price GetMultiplied(int count) {
      var result = new Price { Amount = Amount * count, PremiumAmount = PremiumAmount * count };
      if (Consumables != null) {
        // Passing null makes Merge build new dictionaries that share nothing with this price; for
        // example, {A:2} with count 3 gives {A:6}.
        result.Consumables = Merge(null, Consumables, count);
      }
      if (Coupons != null) {
        result.Coupons = Merge(null, Coupons, count);
      }
      return result;
    }

    // A price that holds one sale price for every blueprint type (UpgradeAttributes.SalePrice).
    public bool TryGetValue(UpgradeBlueprintType type, out Price price) {
      price = this;
      return true;
    }

    private static Dictionary<T, int> Merge<T>(Dictionary<T, int> to, Dictionary<T, int> from, int multiplier) {
      var result = to ?? new Dictionary<T, int>();
      foreach (var pair in from) {
        int value;
        // TryGetValue leaves value at 0 for a missing key, so a new key starts from zero.
        result.TryGetValue(pair.Key, out value);
        result[pair.Key] = value + pair.Value * multiplier;
      }
      return result;
    }
  }
}
