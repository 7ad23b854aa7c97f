using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Base of the item cards (blueprints, improvers, wild cards, coupons...). A card is made from the
/// prefab named after its class and replaces the card held before by the same parent.
/// </summary>
public abstract class AbstractItemSubcontroller : MonoBehaviour
{
    private const string PREFAB_FOLDER = "ItemSubcontrollers/";

    /// <summary>
    /// With fitToParent the card is stretched over the parent; otherwise it keeps the prefab size.
    /// </summary>
    public static T Create<T>(GameObject parent, bool fitToParent = true) where T : AbstractItemSubcontroller
    {
        foreach (var old in parent.GetComponentsInChildren<AbstractItemSubcontroller>(true))
        {
            if (old.transform.parent == parent.transform)
            {
                Destroy(old.gameObject);
            }
        }

        var prefabName = PrefabName(typeof(T));
        var prefab = Resources.Load<GameObject>(PREFAB_FOLDER + prefabName);
        GameObject card = prefab != null ? Instantiate(prefab) : new GameObject(prefabName, typeof(RectTransform));
        card.name = prefabName;
        card.transform.SetParent(parent.transform, false);
        card.SetActive(true);

        var rectTransform = card.transform as RectTransform;
        if (fitToParent && rectTransform != null)
        {
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.offsetMin = Vector2.zero;
            rectTransform.offsetMax = Vector2.zero;
        }

        var controller = card.GetComponent<T>();
        return controller != null ? controller : card.AddComponent<T>();
    }

    /// <summary>
    /// ItemSmallCouponSubcontroller is made from the prefab Element-NGUI-Item-Small-Coupon,
    /// ItemBigBlueprintSubcontroller from Element-NGUI-Item-Big-Blueprint.
    /// </summary>
    private static string PrefabName(System.Type type)
    {
        var name = type.Name.Replace("Subcontroller", string.Empty);
        var size = name.StartsWith("ItemSmall") ? "Small" : "Big";
        return "Element-NGUI-Item-" + size + "-" + name.Substring(("Item" + size).Length);
    }

    /// <summary>
    /// Name of the maker's logo for a blueprint: the blueprint's brand, then the car's tuning
    /// atelier, then the maker of the category's primary attribute.
    /// </summary>
    public static string GetManufacturerLogo(Upgrades upgrades, UpgradeBlueprint blueprint, TuningAtelier? tuningAtelier)
    {
        if (blueprint.__isset.brand)
        {
            return blueprint.Brand.ToString().ToLowerInvariant();
        }
        if (tuningAtelier.HasValue)
        {
            return tuningAtelier.Value.ToString();
        }

        var upgradeAssembly = EVTELIX.Upgrades.GetUpgradeAssembly(upgrades, blueprint.Category);
        switch (upgradeAssembly.Primary)
        {
            case UpgradeAttribute.POWER:
            case UpgradeAttribute.TORQUE:
                return "DEC";
            case UpgradeAttribute.WEIGHT:
                return "Tokyo";
            case UpgradeAttribute.DURABILITY:
                return "EP";
            case UpgradeAttribute.GRIP:
                return "SCA";
            case UpgradeAttribute.NITRO_TORQUE:
            case UpgradeAttribute.NITRO_DURATION:
                return "Carbon";
            case UpgradeAttribute.SHIFT_TIME:
                return "Antrieb";
        }
        return string.Empty;
    }

    // The container holds one child per logo, named after it; only the named one is shown.
    public static void ApplyManufacturerLogo(Transform logosContainer, string logoName)
    {
        for (int i = 0; i < logosContainer.childCount; i++)
        {
            Transform logo = logosContainer.GetChild(i);
            logo.gameObject.SetActive(logo.name == logoName);
        }
    }
}
