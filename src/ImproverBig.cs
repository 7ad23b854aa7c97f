/*
 * Fills a large improver card. The improver's car id selects the car whose brand logo, brand name,
 * model and class tier logo are shown. The improver type selects the icon and the keys for the
 * card title and description. Base Init runs first so the injected settings and sprite manager are
 * ready.
 */
using Car = EVTELIX.Cars.Car;
using UnityEngine;
using UnityEngine.UI;

public class ImproverBig : InventoryItemTile
{
    [Inject] CarAssetManager carAssetManager;

    [SerializeField] Image icon;
    [SerializeField] Text cardType;
    [SerializeField] Text description;

    [Header("car description")]
    [SerializeField] Image brandImg;
    [SerializeField] Image classImg;
    [SerializeField] Text brandTxt;
    [SerializeField] Text modelTxt;

    public override void Init(EVTELIX.Network.Thrift.Model.InventoryItem item)
    {
        base.Init(item);

        Car car = settings.Cars[item.UpgradeBlueprintImprover.CarId];
        brandImg.sprite = carAssetManager.GetBrandLogoFromAtlas(car.BrandName);
        brandTxt.text = ("brand_" + car.BrandId).Localize();
        modelTxt.text = car.ShortModelName;
        classImg.sprite = carAssetManager.GetClassTierLogo(car.CarClassTier);

        icon.sprite = SpriteManager.GetImpoverSprite(item.UpgradeBlueprintImprover.Type);
        // Keys are built by appending the type's string form; for example, a type named X gives
        // "labelInventory_Improver_X".
        cardType.text = ("labelInventory_Improver_" + item.UpgradeBlueprintImprover.Type).Localize();
        description.text = ("labelInventory_Improver_Description_" + item.UpgradeBlueprintImprover.Type).Localize();
    }
}
