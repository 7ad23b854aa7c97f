/*
 * Screen for picking a car; it groups the profile's cars and hands them to the list manager for
 * display. When shown, it loads the event-restricted layout if InitCustomFilter supplied a
 * restriction, and otherwise the current filter mode, by brand or by class. The filter button
 * cycles the mode, and the dropdown narrows the list to one brand or class, with entry 0 meaning
 * all. List events update the info panel, and a car change closes the screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Car = EVTELIX.Cars.Car;

public class CarSelectScreen : PlanimatedScreen
{
    public enum FilterMode
    {
        Brand,
        Class
    }

    [Inject] private UIAssetManager uiAssetManager;
    [Inject] private CarPurchaseManager carPurchaseManager;
    [Inject] private GameEventManager gameEventManager;

    [SerializeField] private CarSelectInfo carInfo;

    [Header("Filter components")]
    [SerializeField] private Button filter;
    [SerializeField] private Text filterValue;
    [SerializeField] private Dropdown filterValuesDropdown;

    [SerializeField] private CarSelectListManager carListManager;

    private Action onCurrentCarChosen;
    private CarSelectTile currentCarTile;
    private readonly Dictionary<Dropdown.OptionData, CarClassTierCode> classFilterOptions = new Dictionary<Dropdown.OptionData, CarClassTierCode>();
    private EventRestrictions eventRestriction;

    /// <summary>
    /// The handlers must be attached before the list's first load, because the list manager copies
    /// OnCarChanged into its tiles when it creates them.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        carInfo.UpdateInfo();
        carInfo.enabled = false;

        filter.onClick.AddListener(OnFilterClick);
        filterValuesDropdown.onValueChanged.AddListener(OnCategoryValueDropdown);

        carListManager.OnPlayerCarSelected += (playerCar) =>
        {
            carInfo.UpdateInfo(playerCar);
        };
        carListManager.OnStockSelected += (stockCar) =>
        {
            carInfo.UpdateInfo(stockCar);
        };
        carListManager.OnCarChanged += CloseScreen;

        carInfo.OnCarNameChanged += carListManager.RefreshCarName;

        filterValue.text = string.Empty;
        filterValuesDropdown.captionText.text = string.Empty;
    }

    /// <summary>
    /// The restriction has to be set before the screen is shown, since LoadContent reads it at that
    /// point. The callback is wrapped so that choosing the current car closes the screen with it.
    /// </summary>
    public void InitCustomFilter(EventRestrictions eventRestriction, Action onCurrentCarChosen)
    {
        this.eventRestriction = eventRestriction;
        this.onCurrentCarChosen = (() => CloseScreen(onCurrentCarChosen));
    }

    /// <summary>
    /// The list is built only after the show animation and a frame-rate wait, and callback runs
    /// only after a second wait that follows the build.
    /// </summary>
    protected override void AnimateShow(Action callback)
    {
        base.AnimateShow(
            () => this.WaitFrameRateStabilized(() =>
            {
                LoadContent();
                this.WaitFrameRateStabilized(callback);
            }));

    }

    private void LoadContent()
    {
        if (eventRestriction != null)
        {
            LoadCustomFilter();
        }
        else
        {
            LoadCurrentFilter();
        }
    }

    private void OnFilterClick()
    {
        // Cycles through the FilterMode values: Brand (0) becomes (0+1)%2 = 1, which is Class, and
        // Class becomes (1+1)%2 = 0, which is Brand.
        Options.CarSelectFilter = (FilterMode)(((int)(Options.CarSelectFilter + 1)) % Enum.GetValues(typeof(FilterMode)).Length);
        LoadCurrentFilter();
    }

    private void OnCategoryValueDropdown(int valueNumber)
    {
        // Index 0 is the localised "all" entry that both fill methods add first, so choosing it
        // rebuilds the full list and the dropdown.
        if (valueNumber == 0)
        {
            LoadCurrentFilter();
            return;
        }

        Dropdown.OptionData value = filterValuesDropdown.options[valueNumber];

        switch (Options.CarSelectFilter)
        {
            case FilterMode.Brand:
                // Shows only that brand, with no favourites category, and leaves the dropdown
                // options unchanged.
                FilterBrands(false, value.text, false);
                break;
            case FilterMode.Class:
                // Options are looked up by the objects created in FilterAllClasses; an option
                // missing from the map loads nothing.
                if (classFilterOptions.ContainsKey(value))
                {
                    carListManager.LoadClass(settings.Profile.PlayerCars.Where(c => c.CarClassTierCode == classFilterOptions[value]).GroupBy(c => c.CarClassTierCode).ToArray(), false);
                }
                break;
            default:
                // An unknown mode throws only in debug builds and is otherwise ignored.
                if (Debug.isDebugBuild)
                {
                    throw new ArgumentOutOfRangeException();
                }
                break;
        }
    }

    private void LoadCurrentFilter()
    {
        // Options are rebuilt from scratch, and the caption below is then taken from entry 0,
        // which both fill methods add.
        filterValuesDropdown.options.Clear();
        switch (Options.CarSelectFilter)
        {
            case FilterMode.Brand:
                FilterBrands(true);
                break;
            case FilterMode.Class:
                FilterAllClasses();
                break;
            default:
                break;
        }

        // The label key is built from the enum name, giving "labelFilterBrand" or
        // "labelFilterClass".
        filterValue.text = ("labelFilter" + Options.CarSelectFilter).Localize();
        filterValuesDropdown.value = 0;
        filterValuesDropdown.captionText.text = filterValuesDropdown.options[0].text;
        filterValuesDropdown.captionImage.sprite = null;
    }

    private void LoadCustomFilter()
    {
        // The restricted layout has no modes, so the filter button is disabled and the dropdown is
        // hidden.
        filter.interactable = false;
        filterValue.text = "labelFilterRace".Localize();
        filterValuesDropdown.gameObject.SetActive(false);

        var notSuitableCars = new List<PlayerCar>(); 
        var suitableCars = new List<PlayerCar>();
        var partSuitableCars = new List<PlayerCar>();

        var exactIds = eventRestriction.ExactApplicablePlayerCarIds;
        var partIds = eventRestriction.PartialApplicablePlayerCarIds;

        // Cars are sorted by class tier and then by rank, both descending; the split below keeps
        // this order within each list.
        var cars = settings.Profile.PlayerCars.OrderByDescending(c => c.CarClassTierCode).ThenByDescending(c => c.CarRank);
        
        foreach (PlayerCar car in cars)
        {
            // Exact ids are checked first, so a car present in both id sets counts as suitable.
            if (exactIds.Contains(car.Id))
            {
                suitableCars.Add(car);
            }
            else if (partIds.Contains(car.Id))
            {
                partSuitableCars.Add(car);
            }
            else
            {
                notSuitableCars.Add(car);
            }
        }

        carListManager.LoadCustomFilter(suitableCars, partSuitableCars, notSuitableCars, eventRestriction.CarModelsRequired, onCurrentCarChosen);
    }

    /// <summary>
    /// Owned brands are grouped and sorted by name; brands found only in the shop are not listed.
    /// For example, owning two cars of brand X that are both stock model 5, while the shop lists X
    /// models 5 and 7, gives TotalBrandCars 2, MissingCars [7] and UniqueBrandCars 1.
    /// </summary>
    private void FilterBrands(bool fillDropdown, string brandName = null, bool loadFavourites = true)
    {
        var brandsInfo = new CarSelectListManager.BrandListInfo();

        if (fillDropdown)
        {
            filterValuesDropdown.options.Add(new Dropdown.OptionData("labelFilterAll".Localize()));
        }

        IEnumerable<PlayerCar> cars = settings.Profile.PlayerCars;
        if (!string.IsNullOrEmpty(brandName))
        {
            cars = cars.Where(c => c.BrandName == brandName);
        }

        brandsInfo.PlayerCars = cars.GroupBy(c => c.BrandName).OrderBy(g => g.Key).ToArray();

        if (fillDropdown)
        {
            foreach (IGrouping<string, PlayerCar> playerCarBrand in brandsInfo.PlayerCars)
            {
                filterValuesDropdown.options.Add(new Dropdown.OptionData(playerCarBrand.Key));
            }
        }

        List<IGrouping<string, Car>> shopCarBrands = carPurchaseManager.ShopCars.GroupBy(c => c.BrandName).ToList();
        var uniqueStockModels = new HashSet<int>();

        foreach (IGrouping<string, PlayerCar> playerBrand in brandsInfo.PlayerCars)
        {
            // The set is shared across brands, so it is cleared before each brand is counted.
            uniqueStockModels.Clear();
            string currentBrandName = playerBrand.Key;
            brandsInfo.TotalBrandCars[currentBrandName] = 0;

            var missingCars = new List<Car>();
            IGrouping<string, Car> shopBrand = shopCarBrands.Find(group => group.Key == currentBrandName);
            if (shopBrand != null)
            {
                int count = 0;
                foreach (Car car in shopBrand)
                {
                    // A shop car counts as missing when no owned car of the brand uses it as its
                    // stock car.
                    bool found = playerBrand.Any(pc => pc.StockCar.Id == car.Id);
                    if (!found)
                    {
                        missingCars.Add(car);
                    }
                    count++;
                }
                brandsInfo.TotalBrandCars[currentBrandName] = count;
            }
            if (missingCars.Count != 0)
            {
                brandsInfo.MissingCars[currentBrandName] = missingCars;
            }

            foreach (PlayerCar car in playerBrand)
            {
                uniqueStockModels.Add(car.StockCar.Id);
            }
            brandsInfo.UniqueBrandCars[currentBrandName] = uniqueStockModels.Count;
        }

        carListManager.LoadBrands(brandsInfo, loadFavourites);

    }

    private void FilterAllClasses()
    {
        // Groups are sorted by key, descending, except that sF sorts as -1, placing it after every
        // key with a non-negative value.
        var pickerGroups = settings.Profile.PlayerCars.GroupBy(c => c.CarClassTierCode).OrderByDescending(g => g.Key == CarClassTierCode.sF ? -1 : (int)g.Key).ToArray();
        classFilterOptions.Clear();

        filterValuesDropdown.options.Add(new Dropdown.OptionData("labelFilterAll".Localize()));

        foreach (IGrouping<CarClassTierCode, PlayerCar> group in pickerGroups)
        {
            // Each class option shows only an icon; OnCategoryValueDropdown uses the
            // option-to-tier map to find the chosen class.
            Sprite icon = uiAssetManager.LoadSpriteFromAtlas(group.Key.GetIconName());
            var optionData = new Dropdown.OptionData(icon);
            classFilterOptions[optionData] = group.Key;
            filterValuesDropdown.options.Add(optionData);
        }

        // The full class list includes the favourites category, because loadFavourites defaults to
        // true.
        carListManager.LoadClass(pickerGroups);
    }
}
