/*
 * Compact improver card: the same car details minus the brand logo, plus the type icon and title,
 * and no description. Base Init must come first because it injects the settings and SpriteManager
 * used below.
 */
using Car = EVTELIX.Cars.Car;
using UnityEngine;
using UnityEngine.UI;

public class ImproverSmall : InventoryItemTile
{
    [Inject] CarAssetManager carAssetManager;

    [SerializeField] Image icon;
    [SerializeField] Text cardType;

    [Header("car description")]
    [SerializeField] Image classImg;
    [SerializeField] Text brandTxt;
    [SerializeField] Text modelTxt;

    public override void Init(EVTELIX.Network.Thrift.Model.InventoryItem item)
    {
        base.Init(item);

        Car car = settings.Cars[item.UpgradeBlueprintImprover.CarId];
        brandTxt.text = ("brand_" + car.BrandId).Localize();
        modelTxt.text = car.ShortModelName;
        classImg.sprite = carAssetManager.GetClassTierLogo(car.CarClassTier);

        icon.sprite = SpriteManager.GetImpoverSprite(item.UpgradeBlueprintImprover.Type);
        cardType.text = ("labelInventory_Improver_" + item.UpgradeBlueprintImprover.Type).Localize();
    }
}
