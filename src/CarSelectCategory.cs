/*
 * Fills a car-select section header with a title, an optional counter and an optional class icon,
 * depending on the kind of section. Each public Init variant builds its own text and sprite, and
 * the private Init hides the counter or the icon when it receives null.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Header of one section in the car select list: brand, class, suitability or favourites.
/// </summary>
public class CarSelectCategory : MonoBehaviour
{
    [Inject] private UIAssetManager uiAssetManager;

    [SerializeField] private Text title;
    [SerializeField] private Text counter;
    [SerializeField] private Image classIcon;

    private void Awake()
    {
        // Fills the injected fields; InitClass relies on uiAssetManager having been set here.
        DependencyInjector.Inject(this);
    }

    public void InitBrand(string brand, CarSelectListManager.BrandListInfo brandsInfo)
    {
        int owned;
        int total;
        // A brand missing from either map counts as zero, which gives for example "0/5".
        brandsInfo.UniqueBrandCars.TryGetValue(brand, out owned);
        brandsInfo.TotalBrandCars.TryGetValue(brand, out total);
        Init(brand, owned + "/" + total, null);
    }

    public void InitClass(CarClassTierCode classTier)
    {
        Init(classTier.ToString(), null, uiAssetManager.LoadSpriteFromAtlas(classTier.GetIconName()));
    }

    public void InitCustomFilter(CarSelectTile.CAR_SUITABILITY suitability)
    {
        // The localization key is built from the enum member's name.
        Init(("labelCarSuitability_" + suitability).Localize(), null, null);
    }

    public void InitFavoutiteCars()
    {
        Init("labelFavouriteCars".Localize(), null, null);
    }

    private void Init(string titleText, string counterText, Sprite icon)
    {
        title.text = titleText;
        counter.gameObject.SetActive(counterText != null);
        counter.text = counterText ?? string.Empty;
        classIcon.gameObject.SetActive(icon != null);
        classIcon.sprite = icon;
    }
}
