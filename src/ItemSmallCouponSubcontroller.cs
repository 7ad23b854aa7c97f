using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Small coupon card: which coupon and how many.
/// </summary>
public class ItemSmallCouponSubcontroller : AbstractItemSubcontroller
{
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel countLabel;

    public void Init(PrizeCoupon prizeCoupon)
    {
        nameLabel.text = prizeCoupon.Coupon.Localize();
        countLabel.text = "x" + prizeCoupon.Amount;
    }
}
