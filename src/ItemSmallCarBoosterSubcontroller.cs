/*
 * Init sets the labels, the discarded marker and the icon, whose sprite name ends in the suffix
 * BoosterName picks; the name label's key uses the booster's numeric value instead.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Small car booster card: the booster's icon and name and how many are given; a discarded one is
/// marked as such.
/// </summary>
public class ItemSmallCarBoosterSubcontroller : AbstractItemSubcontroller
{
    [SerializeField]
    private UISprite iconSprite;
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel countLabel;
    [SerializeField]
    private GameObject discardedGO;

    public void Init(CarBooster? carBooster, int count, bool discarded)
    {
        // With no booster, the icon and name keep what they showed before; only the count and
        // discarded marker change.
        if (carBooster.HasValue)
        {
            iconSprite.spriteName = "Underground-Booster-" + BoosterName(carBooster.Value);
            nameLabel.text = ("labelBoosterName" + (int)carBooster.Value).Localize();
        }
        countLabel.text = "x" + count;
        discardedGO.SetActive(discarded);
    }

    private static string BoosterName(CarBooster carBooster)
    {
        switch (carBooster)
        {
            case CarBooster.POWER_BOOST:
                return "Power";
            case CarBooster.GRIP_BOOST:
                return "Grip";
            case CarBooster.NITRO_BOOST:
                return "Nitro";
            // Any booster other than power, grip or nitro gets the Perfect icon.
            default:
                return "Perfect";
        }
    }
}
