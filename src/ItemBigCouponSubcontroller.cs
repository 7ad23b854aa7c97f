using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Big coupon card: which coupon, what it gives and how many.
/// </summary>
public class ItemBigCouponSubcontroller : AbstractItemSubcontroller
{
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel descriptionLabel;
    [SerializeField]
    private UILabel countLabel;

    public void Init(PrizeCoupon prizeCoupon)
    {
        nameLabel.text = prizeCoupon.Coupon.Localize();
        descriptionLabel.text = ("labelCouponInfo_" + prizeCoupon.Coupon).Localize();
        countLabel.text = "x" + prizeCoupon.Amount;
    }
}
