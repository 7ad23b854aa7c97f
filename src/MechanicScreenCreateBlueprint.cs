using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mechanic's create state. A random blueprint is drawn whole; with a wild card the player
/// picks its type, then a category, then a unit, a page each, and the pick of the unit makes the
/// blueprint. The animator then reveals it step by step and the result page claims it.
/// </summary>
public class MechanicScreenCreateBlueprint : MonoBehaviour
{
    [Inject] private UIManager uiManager;
    [Inject] private Settings settings;
    [Inject] private MechanicManager mechanicManager;
    [Inject] private SpriteManager spriteManager;

    [SerializeField] private MechanicScreenCreateBlueprintAnimator createAnimator;
    [SerializeField] private FlipPage flipPage;
    [SerializeField] private Toggle[] wildCards;
    [SerializeField] private Text[] wildCardCounters;
    [SerializeField] private UpgradeCategoryTile[] categories;
    [SerializeField] private UpgradeUnitTile[] units;
    [SerializeField] private GameObject resultPage;
    [SerializeField] private Button claimButton;

    public Text step1BpTypeTips;
    public Text step2CategoryTips;
    public Text step3UnitTips;

    private MechanicScreenControlPanel panel;
    private MechanicInventory inventory;
    private MechanicScreenStatusBar statusBar;

    private bool wildCardMode;
    private bool created;
    private WildCardType selectedType;
    private UpgradeCategory selectedCategory;

    public event Action OnStateOver;

    /// <summary>
    /// One toggle per wild card type, in the order of the types (toggle i is type i + 1).
    /// </summary>
    public Toggle[] WildCards => wildCards;

    public UpgradeCategoryTile[] Categories => categories;

    public UpgradeUnitTile[] Units => units;

    public FlipPage FlipPage => flipPage;

    public void Init(Planimator animator, MechanicScreenControlPanel panel, MechanicInventory inventory, MechanicScreenStatusBar statusBar)
    {
        DependencyInjector.Inject(this);
        this.panel = panel;
        this.inventory = inventory;
        this.statusBar = statusBar;

        panel.Init(inventory);
        claimButton.onClick.AddListener(() => OnStateOver.Fire());

        for (int i = 0; i < wildCards.Length; i++)
        {
            var type = (WildCardType)(i + 1);
            wildCards[i].onValueChanged.AddListener(on => { if (on) SelectType(type); });
        }
        foreach (var category in categories)
        {
            var tile = category;
            tile.Toggle.onValueChanged.AddListener(on => { if (on) SelectCategory(tile.Category); });
        }
        foreach (var unit in units)
        {
            var tile = unit;
            tile.Toggle.onValueChanged.AddListener(on => { if (on) SelectUnit(tile.Unit); });
        }

        ShowStart();
    }

    private void ShowStart()
    {
        wildCardMode = false;
        // Nothing is picked yet, so picking any toggle again raises its change.
        foreach (var toggle in wildCards)
        {
            toggle.isOn = false;
        }
        foreach (var category in categories)
        {
            category.Toggle.isOn = false;
        }
        foreach (var unit in units)
        {
            unit.Toggle.isOn = false;
        }
        flipPage.Init(0);
        resultPage.SetActive(false);
        statusBar.Refresh("btnLabelMechanic".Localize(), "labelCrewMechanicStatusBarGenerateNewBp".Localize());
        panel.Blueprint.SetToUnknownState(settings.Profile.PlayerCars.CurrentCar.StockCar);

        for (int i = 0; i < wildCards.Length; i++)
        {
            var count = inventory.WildCardsCount[(WildCardType)(i + 1)];
            wildCardCounters[i].gameObject.SetActive(true);
            wildCardCounters[i].text = "x" + count;
            wildCards[i].interactable = count > 0;
        }

        panel.Buttons_CreateNew(inventory.HasWildCards(), CreateRandom, StartWildCard);
    }

    /// <summary>
    /// Back from the wild card pages returns to the start; otherwise the screen handles it.
    /// </summary>
    public bool OverrideBack()
    {
        if (wildCardMode && !created)
        {
            ShowStart();
            return true;
        }
        return false;
    }

    private void CreateRandom()
    {
        panel.Buttons_HideAll();
        Create(null, default(UpgradeCategory), default(UpgradeUnit));
    }

    private void StartWildCard()
    {
        wildCardMode = true;
        panel.Buttons_HideAll();
        flipPage.NextPage(null);
    }

    private void SelectType(WildCardType type)
    {
        if (!wildCardMode)
        {
            return;
        }
        selectedType = type;
        panel.Blueprint.SelectBpType(type);
        flipPage.NextPage(null);
    }

    private void SelectCategory(UpgradeCategory category)
    {
        if (!wildCardMode)
        {
            return;
        }
        selectedCategory = category;
        panel.Blueprint.SelectCategory(category);
        UpdateUnitsIcons(category, selectedType);
        flipPage.NextPage(null);
    }

    private void SelectUnit(UpgradeUnit unit)
    {
        if (!wildCardMode)
        {
            return;
        }
        panel.Blueprint.SelectUnit(selectedCategory, unit);
        Create(inventory.OneWildCard[selectedType], selectedCategory, unit);
    }

    /// <summary>
    /// The reveal starts from the first page, as the animator turns the pages itself.
    /// </summary>
    private void Create(InventoryItem wildCard, UpgradeCategory category, UpgradeUnit unit)
    {
        created = true;
        mechanicManager.CreateBlueprint(settings.Profile.PlayerCars.CurrentCar, wildCard, category, unit, response =>
        {
            flipPage.Init(0);
            createAnimator.Run(this, statusBar, panel, response);
        }, e =>
        {
            // Network errors are retried by the error handler; any other failure ends the state.
            if (!ErrorHandler.IsNetworkError(e))
            {
                OnStateOver.Fire();
            }
        });
    }

    public void HideWildCardCounters()
    {
        foreach (var counter in wildCardCounters)
        {
            counter.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The unit tiles show the category's parts, on the background of the blueprint type.
    /// </summary>
    public void UpdateUnitsIcons(UpgradeCategory category, WildCardType type)
    {
        foreach (var unit in units)
        {
            unit.Image = spriteManager.GetUpgradeUnitImage(category, unit.Unit);
            unit.Background.color = InventoryItemTile.BackgroundColor[(int)type];
        }
    }

    /// <summary>
    /// A blueprint that found no free inventory slot waits as pending, and the slot screen opens
    /// for it.
    /// </summary>
    public void ShowResultPage(InventoryItem item, CrewMechanicCreateBlueprintResponse response)
    {
        panel.Blueprint.Init(item);
        panel.Buttons_HideAll();
        resultPage.SetActive(true);
        if (response.__isset.pendingInventoryItems && response.PendingInventoryItems.Contains(item))
        {
            uiManager.Open<PurchaseSlotScreen>().Init(item);
        }
    }
}
