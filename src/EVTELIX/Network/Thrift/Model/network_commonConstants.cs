/*
 * Declares shared values: integer constants, two regular-expression patterns, numeric price IDs
 * and several static lookup dictionaries. The dictionaries start empty and are filled by the
 * static constructor, which also builds a pair of mutually inverse maps between CarClassTierCode
 * and the (Tier, CarClass) pair it names. Code that reads the dictionaries sees them already
 * filled, because the runtime runs the static constructor before the first access to any static
 * field.
 */
using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public static class network_commonConstants
  {
    /// <summary>
    /// Two integer constants with different magnitudes, 1000 and 1000000.
    /// </summary>
    public const int FIXED_FLOAT_PRECISION = 1000;
    public const int FIXED_FLOAT_HIGH_PRECISION = 1000000;
    /// <summary>
    /// Matches a whole string of 3 to 20 characters, each being a Unicode letter, a Unicode digit,
    /// an underscore, a hyphen, a dot or a space. The doubled backslashes are C# string escapes and
    /// leave single backslashes in the pattern.
    /// </summary>
    public const string PATTERN_PLAYER_NAME = "^[\\p{L}\\p{N}_\\-. ]{3,20}$";
    /// <summary>
    /// Matches a whole string with exactly one @, no whitespace, and at least one dot somewhere
    /// after the @ with characters on both sides of that dot.
    /// </summary>
    public const string PATTERN_PLAYER_EMAIL = "^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$";
    /// <summary>
    /// These IDs run from 1 to 13 without gaps or repeats, which keeps them apart from the
    /// dictionary price values assigned below, which start at 101.
    /// </summary>
    public const int CAR_TEST_DRIVE_PRICE_ID = 1;
    public const int CUSTOMIZABLE_PARTS_PRICE_ID = 2;
    public const int HIDE_PROFILE_PRICE_ID = 3;
    public const int UNHIDE_PROFILE_PRICE_ID = 4;
    public const int INVENTORY_ADDITIONAL_SLOT_PRICE_ID = 5;
    public const int MARKET_ADDITIONAL_SLOT_PRICE_ID = 6;
    public const int MARKET_RECALL_PRICE_ID = 7;
    public const int FACEBOOK_LIKE_PRICE_ID = 8;
    public const int YOUTUBE_SUBSCRIBE_PRICE_ID = 9;
    public const int TWITTER_FOLLOW_PRICE_ID = 10;
    public const int NN_COMMUNITY_JOIN_PRICE_ID = 11;
    public const int INSTAGRAM_FOLLOW_PRICE_ID = 12;
    public const int TELEGRAM_FOLLOW_PRICE_ID = 13;
    /// <summary>
    /// These dictionaries are created empty here and are filled only by the static constructor
    /// below.
    /// </summary>
    public static Dictionary<CarBooster, int> CAR_BOOSTER_PRICELIST = new Dictionary<CarBooster, int>();
    public static Dictionary<Coupon, int> COUPON_PRICELIST = new Dictionary<Coupon, int>();
    public static Dictionary<VideoOfferType, int> VIDEO_OFFER_PRICELIST = new Dictionary<VideoOfferType, int>();
    public static Dictionary<WildCardType, int> WILD_CARD_SALE_PRICELIST = new Dictionary<WildCardType, int>();
    /// <summary>
    /// CAR_CLASS_TIER maps a code to its class and tier, while CAR_CLASS_TIER_CODE maps a tier and
    /// then a class back to the code.
    /// </summary>
    public static Dictionary<CarClassTierCode, CarClassTier> CAR_CLASS_TIER = new Dictionary<CarClassTierCode, CarClassTier>();
    public static Dictionary<Tier, Dictionary<CarClass, CarClassTierCode>> CAR_CLASS_TIER_CODE = new Dictionary<Tier, Dictionary<CarClass, CarClassTierCode>>();

    /// <summary>
    /// This runs once per application domain. Reading a const member does not trigger it, because
    /// const values are built into the calling code.
    /// </summary>
    static network_commonConstants()
    {
      // The price values fall into separate blocks: 101 to 104, 111, 121 to 127 and 131 to 133. No
      // value is shared between dictionaries or with the 1 to 13 IDs above.
      CAR_BOOSTER_PRICELIST[CarBooster.POWER_BOOST] = 101;
      CAR_BOOSTER_PRICELIST[CarBooster.GRIP_BOOST] = 102;
      CAR_BOOSTER_PRICELIST[CarBooster.NITRO_BOOST] = 103;
      CAR_BOOSTER_PRICELIST[CarBooster.PERFECT_RT_BOOST] = 104;
      COUPON_PRICELIST[Coupon.CUSTOMIZATION] = 111;
      VIDEO_OFFER_PRICELIST[VideoOfferType.FREE_GOLD] = 121;
      VIDEO_OFFER_PRICELIST[VideoOfferType.FREE_ENGINE_REPAIR] = 122;
      VIDEO_OFFER_PRICELIST[VideoOfferType.FREE_MANAGER_USE] = 123;
      VIDEO_OFFER_PRICELIST[VideoOfferType.FREE_GOLD_POPUP] = 124;
      VIDEO_OFFER_PRICELIST[VideoOfferType.SPEED_UP_RACER] = 125;
      VIDEO_OFFER_PRICELIST[VideoOfferType.SPEED_UP_MECHANIC] = 126;
      VIDEO_OFFER_PRICELIST[VideoOfferType.FREE_GOLD_TAPJOY] = 127;
      WILD_CARD_SALE_PRICELIST[WildCardType.BLUEPRINT_BLUE] = 131;
      WILD_CARD_SALE_PRICELIST[WildCardType.BLUEPRINT_YELLOW] = 132;
      WILD_CARD_SALE_PRICELIST[WildCardType.BLUEPRINT_BLACK] = 133;
      // The inner dictionary for a tier must exist before the class entries under it are assigned.
      // Otherwise the outer indexer throws KeyNotFoundException for the missing tier.
      CAR_CLASS_TIER_CODE[Tier.STREET] = new Dictionary<CarClass, CarClassTierCode>();
      // Each code is entered in both maps, so the two lookups invert each other. For example, sD
      // maps to (COMPACT_SPORTS, STREET), and STREET with COMPACT_SPORTS maps back to sD.
      CAR_CLASS_TIER[CarClassTierCode.sD] = new CarClassTier { CarClass = CarClass.COMPACT_SPORTS, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.COMPACT_SPORTS] = CarClassTierCode.sD;
      CAR_CLASS_TIER[CarClassTierCode.sC] = new CarClassTier { CarClass = CarClass.STREET_RACER, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.STREET_RACER] = CarClassTierCode.sC;
      CAR_CLASS_TIER[CarClassTierCode.sB] = new CarClassTier { CarClass = CarClass.MODERN_SPORTS, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.MODERN_SPORTS] = CarClassTierCode.sB;
      CAR_CLASS_TIER[CarClassTierCode.sB1] = new CarClassTier { CarClass = CarClass.CLASSIC_MUSCLE, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.CLASSIC_MUSCLE] = CarClassTierCode.sB1;
      CAR_CLASS_TIER[CarClassTierCode.sA] = new CarClassTier { CarClass = CarClass.LUXURY_SPORTS, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.LUXURY_SPORTS] = CarClassTierCode.sA;
      CAR_CLASS_TIER[CarClassTierCode.sA1] = new CarClassTier { CarClass = CarClass.MODERN_MUSCLE, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.MODERN_MUSCLE] = CarClassTierCode.sA1;
      CAR_CLASS_TIER[CarClassTierCode.sS] = new CarClassTier { CarClass = CarClass.SUPERCAR, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.SUPERCAR] = CarClassTierCode.sS;
      CAR_CLASS_TIER[CarClassTierCode.sS1] = new CarClassTier { CarClass = CarClass.EXOTIC, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.EXOTIC] = CarClassTierCode.sS1;
      CAR_CLASS_TIER[CarClassTierCode.sF] = new CarClassTier { CarClass = CarClass.FUN, Tier = Tier.STREET };
      CAR_CLASS_TIER_CODE[Tier.STREET][CarClass.FUN] = CarClassTierCode.sF;
      // The RACE tier repeats the nine classes used for STREET, with codes prefixed r instead of
      // s.
      CAR_CLASS_TIER_CODE[Tier.RACE] = new Dictionary<CarClass, CarClassTierCode>();
      CAR_CLASS_TIER[CarClassTierCode.rD] = new CarClassTier { CarClass = CarClass.COMPACT_SPORTS, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.COMPACT_SPORTS] = CarClassTierCode.rD;
      CAR_CLASS_TIER[CarClassTierCode.rC] = new CarClassTier { CarClass = CarClass.STREET_RACER, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.STREET_RACER] = CarClassTierCode.rC;
      CAR_CLASS_TIER[CarClassTierCode.rB] = new CarClassTier { CarClass = CarClass.MODERN_SPORTS, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.MODERN_SPORTS] = CarClassTierCode.rB;
      CAR_CLASS_TIER[CarClassTierCode.rB1] = new CarClassTier { CarClass = CarClass.CLASSIC_MUSCLE, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.CLASSIC_MUSCLE] = CarClassTierCode.rB1;
      CAR_CLASS_TIER[CarClassTierCode.rA] = new CarClassTier { CarClass = CarClass.LUXURY_SPORTS, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.LUXURY_SPORTS] = CarClassTierCode.rA;
      CAR_CLASS_TIER[CarClassTierCode.rA1] = new CarClassTier { CarClass = CarClass.MODERN_MUSCLE, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.MODERN_MUSCLE] = CarClassTierCode.rA1;
      CAR_CLASS_TIER[CarClassTierCode.rS] = new CarClassTier { CarClass = CarClass.SUPERCAR, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.SUPERCAR] = CarClassTierCode.rS;
      CAR_CLASS_TIER[CarClassTierCode.rS1] = new CarClassTier { CarClass = CarClass.EXOTIC, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.EXOTIC] = CarClassTierCode.rS1;
      CAR_CLASS_TIER[CarClassTierCode.rF] = new CarClassTier { CarClass = CarClass.FUN, Tier = Tier.RACE };
      CAR_CLASS_TIER_CODE[Tier.RACE][CarClass.FUN] = CarClassTierCode.rF;
      // The PRO tier repeats the same nine classes with p codes. That gives 27 codes in total,
      // each appearing once in both maps.
      CAR_CLASS_TIER_CODE[Tier.PRO] = new Dictionary<CarClass, CarClassTierCode>();
      CAR_CLASS_TIER[CarClassTierCode.pD] = new CarClassTier { CarClass = CarClass.COMPACT_SPORTS, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.COMPACT_SPORTS] = CarClassTierCode.pD;
      CAR_CLASS_TIER[CarClassTierCode.pC] = new CarClassTier { CarClass = CarClass.STREET_RACER, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.STREET_RACER] = CarClassTierCode.pC;
      CAR_CLASS_TIER[CarClassTierCode.pB] = new CarClassTier { CarClass = CarClass.MODERN_SPORTS, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.MODERN_SPORTS] = CarClassTierCode.pB;
      CAR_CLASS_TIER[CarClassTierCode.pB1] = new CarClassTier { CarClass = CarClass.CLASSIC_MUSCLE, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.CLASSIC_MUSCLE] = CarClassTierCode.pB1;
      CAR_CLASS_TIER[CarClassTierCode.pA] = new CarClassTier { CarClass = CarClass.LUXURY_SPORTS, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.LUXURY_SPORTS] = CarClassTierCode.pA;
      CAR_CLASS_TIER[CarClassTierCode.pA1] = new CarClassTier { CarClass = CarClass.MODERN_MUSCLE, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.MODERN_MUSCLE] = CarClassTierCode.pA1;
      CAR_CLASS_TIER[CarClassTierCode.pS] = new CarClassTier { CarClass = CarClass.SUPERCAR, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.SUPERCAR] = CarClassTierCode.pS;
      CAR_CLASS_TIER[CarClassTierCode.pS1] = new CarClassTier { CarClass = CarClass.EXOTIC, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.EXOTIC] = CarClassTierCode.pS1;
      CAR_CLASS_TIER[CarClassTierCode.pF] = new CarClassTier { CarClass = CarClass.FUN, Tier = Tier.PRO };
      CAR_CLASS_TIER_CODE[Tier.PRO][CarClass.FUN] = CarClassTierCode.pF;
    }
  }
}
