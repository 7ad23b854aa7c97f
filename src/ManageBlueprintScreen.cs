/*
 * Drives a screen for one blueprint, moving between the Main, Cooldown, MarketTrade and Result
 * animator states. From this screen the blueprint can be sold to the system, listed on the market,
 * redrawn or upgraded with an improver, analysed, or a result redone. Init(InventoryItem) builds
 * the Main state through InitMain, and later steps return to it after an error, an expired
 * cooldown or a dismissed result. Init(UpgradeItemDataModel) with no inventory item shows a view
 * where only the system sale works. Modify and redo actions check funds first, then play the
 * blueprint's upgrade animation, send a mechanic request and show the response through
 * ShowModifyAnalyseResult. While the mechanic is cooling down, an analyse or modify action is
 * parked in actionBeforeCooldown and run only after a paid reset.
 */
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ManageBlueprintScreen : ScreenController
{
  [Inject]
  private MechanicManager mechanic;
  [Inject]
  private MarketManager marketManager;
  [Inject]
  private PriceManager priceManager;
  [Inject]
  private CrewManager crewManager;
  [Inject]
  private SpriteManager spriteManager;
  [SerializeField]
  private Planimator animator;
  [SerializeField]
  private RectTransform currentBlueprintRoot;
  [Header("Main")]
  [SerializeField]
  private GameObject[] cooldownIdicators;
  [SerializeField]
  private GameObject[] lockIdicators;
  [SerializeField]
  private Image redrawerImage;
  [SerializeField]
  private Text modifyPriceTxt;
  [SerializeField]
  private Button redrawButton;
  [SerializeField]
  private Button analyseButton;
  [SerializeField]
  private Image upgraderImage;
  [SerializeField]
  private Text upgradePriceTxt;
  [SerializeField]
  private Button upgradeButton;
  [SerializeField]
  private Button marketSellButton;
  [SerializeField]
  private Button systemSellButton;
  [SerializeField]
  private Text systemSaleTxt;
  [Header("Cooldown State")]
  [SerializeField]
  private Text cooldownTime;
  [SerializeField]
  private Text cooldownPrice;
  [SerializeField]
  private Button cooldownBtn;
  [Header("Modify Result")]
  [SerializeField]
  private RectTransform initialBpRoot;
  [SerializeField]
  private Planimator compareAnim;
  [SerializeField]
  private Text tooltipTxt;
  [SerializeField]
  private Button redoButton;
  [SerializeField]
  private Text redoPriceTxt;
  [SerializeField]
  private Button claimBtn;
  [SerializeField]
  private BlueprintRelativeParamsPanel relativePanel;
  [Header("Analyse Result")]
  [SerializeField]
  private Button analyseOk;
  [SerializeField]
  private Text analyseText;
  [SerializeField]
  private Image analyseRedrawerImg;
  [SerializeField]
  private Text analyseRedrawPrice;
  [Header("Market trade")]
  [SerializeField]
  private Text tradePriceTxt;
  [SerializeField]
  private Slider priceSlider;
  [SerializeField]
  private Button tradeNowButton;
  /// <summary>
  /// Fired when the blueprint leaves the inventory: after a sale, or when a modify or redo result
  /// replaces it.
  /// </summary>
  public Action BlueprintRemoved;
  /// <summary>
  /// Fired with the id of the item produced by a modify or redo, right after BlueprintRemoved.
  /// </summary>
  public Action<int> BlueprintAdded;
  /// <summary>
  /// Tile on currentBlueprintRoot. After a modify it is re-initialised with the new item, so it can
  /// show either blueprint.
  /// </summary>
  private BlueprintBig currentBp;
  private MechanicInventory inventory;
  /// <summary>
  /// The item the screen was opened for. Modify, analyse and redo requests always use this item,
  /// even after a result has been shown.
  /// </summary>
  private InventoryItem initialItem;
  /// <summary>
  /// Result of the last modify or redo. OnClaimButton uses it to choose between closing the screen
  /// and going back to Main.
  /// </summary>
  private InventoryItem newItem;
  private Price modifyPrice;
  private Price upgradePrice;
  /// <summary>
  /// Computed when the screen is initialised. The system-sell listeners read it at click time.
  /// </summary>
  private Price systemSellPrice;
  /// <summary>
  /// Absolute Time.time when the cooldown should be over, or null when no cooldown is being
  /// tracked.
  /// </summary>
  private float? cooldownUpdEnds;
  /// <summary>
  /// Next Time.time at which the countdown label may be refreshed, throttling it to once per
  /// second.
  /// </summary>
  private float cooldownUpdTime;
  /// <summary>
  /// Analyse or modify action that was requested during a cooldown. It is passed on only after a
  /// successful reset.
  /// </summary>
  private Action actionBeforeCooldown;

  public void Init(UpgradeItemDataModel upgradeModel)
  {
    DependencyInjector.Inject(this);
    // An upgrade model that carries an inventory item is handled exactly like that item.
    if (upgradeModel.InventoryItem != null)
    {
      this.Init(upgradeModel.InventoryItem);
    }
    else
    {
      this.currentBp = InventoryItemTile.Spawn<BlueprintBig>(this.currentBlueprintRoot);
      this.currentBp.Init(upgradeModel);
      this.redrawButton.interactable = false;
      this.upgradeButton.interactable = false;
      this.marketSellButton.interactable = false;
      this.modifyPriceTxt.gameObject.SetActive(false);
      this.upgradePriceTxt.gameObject.SetActive(false);
      this.redrawerImage.gameObject.SetActive(false);
      this.upgraderImage.gameObject.SetActive(false);
      if (!this.mechanic.IsLocked)
        ((IEnumerable<GameObject>) this.cooldownIdicators).ForEach<GameObject>((Action<GameObject>) (i => i.SetActive(this.mechanic.InCooldown)));
      else
        ((IEnumerable<GameObject>) this.lockIdicators).ForEach<GameObject>((Action<GameObject>) (i => i.SetActive(true)));
      // The sale price comes from the installed upgrade's category and unit on the current stock
      // car, not from a blueprint.
      this.systemSellPrice = Upgrade.GetUpgradeSalePrice(this.settings.Profile.PlayerCars.CurrentCar.StockCar, upgradeModel.PlayerCarUpgrade, upgradeModel.Category, upgradeModel.Unit);
      this.UpdateSellPriceView();
      this.systemSellButton.onClick.AddListener((UnityAction) (() => this.marketManager.SellUpgrade(upgradeModel.PlayerCarUpgradeId, upgradeModel.Category, upgradeModel.Unit, this.systemSellPrice, (Action) (() =>
      {
        this.BlueprintRemoved.Fire();
        this.CloseScreen();
      }), (Action<Exception>) null)));
      this.animator.Play("Main", (Action) (() => this.UpdateGamepadSelected((Selectable[]) new Button[3]
      {
        this.upgradeButton,
        this.redrawButton,
        this.marketSellButton
      })));
    }
  }

  /// <summary>
  /// Order matters here: InitMain sets the button interactability that the price labels and
  /// improver images below read. It also computes systemSellPrice before the sell listener can use
  /// it.
  /// </summary>
  public void Init(InventoryItem item)
  {
    DependencyInjector.Inject(this);
    this.initialItem = item;
    this.inventory = MechanicInventory.BuildArgs(this.settings);
    this.InitMain();
    this.modifyPrice = this.mechanic.BlueprintModifyPrice(item.UpgradeBlueprint);
    this.upgradePrice = this.mechanic.BlueprintUpgradePrice(item.UpgradeBlueprint);
    this.modifyPriceTxt.gameObject.SetActive(this.modifyPrice != null && this.redrawButton.interactable);
    this.upgradePriceTxt.gameObject.SetActive(this.upgradePrice != null && this.upgradeButton.interactable);
    this.modifyPriceTxt.ShowSingleCurrency(this.modifyPrice);
    this.upgradePriceTxt.ShowSingleCurrency(this.upgradePrice);
    this.analyseRedrawPrice.ShowSingleCurrency(this.modifyPrice);
    this.redrawerImage.gameObject.SetActive(this.redrawButton.interactable);
    // The upgrade type is optional, so the upgrader image needs both an interactable button and an
    // upgrade type.
    this.upgraderImage.gameObject.SetActive(this.upgradeButton.interactable && item.UpgradeBlueprint.GetBpUpgradeType().HasValue);
    if (item.UpgradeBlueprint.GetBpUpgradeType().HasValue)
      this.upgraderImage.sprite = this.spriteManager.GetImpoverSprite(item.UpgradeBlueprint.GetBpUpgradeType().Value);
    this.redrawerImage.sprite = this.spriteManager.GetImpoverSprite(item.UpgradeBlueprint.GetBpRedrawType().Value);
    this.analyseRedrawerImg.sprite = this.redrawerImage.sprite;
    this.currentBp = InventoryItemTile.Spawn<BlueprintBig>(this.currentBlueprintRoot);
    this.currentBp.Init(item);
    this.systemSellButton.onClick.AddListener((UnityAction) (() =>
    {
      // The sale is sent as a one-item list with the price InitMain computed.
      List<InventoryItem> items = new List<InventoryItem>() { item };
      this.marketManager.SellItems(items, this.systemSellPrice, (Action) (() =>
      {
        this.BlueprintRemoved.Fire();
        this.CloseScreen();
      }), (Action<Exception>) null);
    }));
  }

  protected override void OnShow()
  {
    base.OnShow();
    // In the StudioUI scene the screen may be shown without Init. It then takes the first
    // inventory blueprint for the current car's stock car.
    if (SceneExtensions.CurrentSceneName.Equals("StudioUI") && this.initialItem == null)
      this.Init(this.settings.Profile.InventoryItems.First<InventoryItem>((Func<InventoryItem, bool>) (i => i.__isset.upgradeBlueprint && i.UpgradeBlueprint.CarId == this.settings.Profile.PlayerCars.CurrentCar.StockCar.Id)));
    // The redo listener is added on every OnShow, after any earlier one is removed.
    this.redoButton.onClick.RemoveListener(new UnityAction(this.OnRedoButton));
    this.redoButton.onClick.AddListener(new UnityAction(this.OnRedoButton));
  }

  public override void OnBackPressed()
  {
    // Back from the Cooldown or MarketTrade state returns to Main instead of closing the screen.
    if (this.animator.IsCurrentState("Cooldown") || this.animator.IsCurrentState("MarketTrade"))
      this.InitMain();
    else
      base.OnBackPressed();
  }

  public void OnAnalyseClick()
  {
    // Unlike modify, analysis checks no funds. Input stays locked until the server answers, and
    // both callbacks unlock it.
    Action clicked = (Action) (() =>
    {
      UIManager.InputLock inputLock = this.uiManager.LockInput();
      this.currentBp.Anim_Upgrade((Action) (() => this.mechanic.AnalyzeBlueprint(this.initialItem, this.settings.Profile.PlayerCars.CurrentCar, (Action<CrewMechanicAnalyzeBlueprintResponse>) (resp =>
      {
        inputLock.Unlock();
        InventoryItem inventoryItem = (InventoryItem) null;
        // A response without a blueprint becomes a null item. ShowAnalyseResult then offers only
        // OK.
        if (resp.Blueprint != null)
          inventoryItem = new InventoryItem()
          {
            UpgradeBlueprint = resp.Blueprint
          };
        this.StartCoroutine(this.ShowAnalyseResult(inventoryItem));
      }), (Action<Exception>) (ex =>
      {
        inputLock.Unlock();
        this.currentBp.Anim_Normal((Action) null);
        this.InitMain();
      }))));
    });
    // During cooldown the action is stored rather than run, and the Cooldown state offers a paid
    // reset.
    if (this.mechanic.InCooldown)
    {
      this.actionBeforeCooldown = clicked;
      this.InitCooldown();
    }
    else
      clicked();
  }

  public void OnRedrawFromAnalyseResultClick()
  {
    // A hidden redrawer image means the analysis returned no blueprint, so the button only goes
    // back to Main.
    if (!this.analyseRedrawerImg.gameObject.activeSelf)
    {
      this.InitMain();
    }
    else
    {
      UIManager.InputLock inputLock = this.uiManager.LockInput();
      // The comparison is folded away before the redraw starts, the same way a redo begins.
      this.compareAnim.Play("Fold", (Action) (() =>
      {
        inputLock.Unlock();
        UpgradeBlueprintImproverType redrawerType = this.initialItem.UpgradeBlueprint.GetBpRedrawType().Value;
        this.SendModifyRequest(redrawerType, this.modifyPrice);
      }));
    }
  }

  public void OnRedrawClick()
  {
    UpgradeBlueprintImproverType redrawerType = this.initialItem.UpgradeBlueprint.GetBpRedrawType().Value;
    this.SendModifyRequest(redrawerType, this.modifyPrice);
  }

  public void OnUpgradeClick()
  {
    UpgradeBlueprintImproverType upgraderType = this.initialItem.UpgradeBlueprint.GetBpUpgradeType().Value;
    this.SendModifyRequest(upgraderType, this.upgradePrice);
  }

  public void OnMarketTrade()
  {
    this.animator.Play("MarketTrade", (Action) (() => this.UpdateGamepadSelected((Selectable) this.priceSlider)));
    this.InitMarketTrade();
  }

  public void OnConfirmMarketTrade()
  {
    // With a free auction slot no slot price is sent. Otherwise the player must buy a slot at the
    // configured premium price.
    if (this.marketManager.AuctionEmptySlotsCount > 0)
    {
      this.SendMarketSaleRequest((Price) null);
    }
    else
    {
      Price slot = this.settings.GetPrice(network_commonConstants.MARKET_ADDITIONAL_SLOT_PRICE_ID);
      this.uiManager.Open<BuySlotPopupController>((Action) null, false).Init(Localization.Get("labelBuyMarketSlot"), slot.PremiumAmount, (Action) (() => this.priceManager.CheckFunds(slot, (Action) (() => this.SendMarketSaleRequest(slot)))), (Action) null);
    }
  }

  private void SendMarketSaleRequest(Price slotPrice)
  {
    // When another screen, such as the slot popup, is on top, the sale is deferred until this
    // screen's OnShown fires.
    if (!this.Shown)
      this.OnShown += (Action) (() => this.SendMarketSaleRequest(slotPrice));
    else
      this.marketManager.MarketSale(this.initialItem.Id, new Price()
      {
        PremiumAmount = (int) this.priceSlider.value
      }, slotPrice, (Action) (() =>
      {
        this.BlueprintRemoved.Fire();
        this.CloseScreen();
      }), (Action<Exception>) null);
  }

  public void OnResetCooldown()
  {
    // The reset is charged after a funds check. Success continues in OnCooldownResetSuccess.
    this.priceManager.CheckFunds(this.mechanic.ResetCooldownPrice, (Action) (() => this.mechanic.ResetCooldown((Action<CrewMechanicResetCooldownResponse>) (r => this.StartCoroutine(this.OnCooldownResetSuccess())), (Action<Exception>) null)));
  }

  public void OnClaimButton()
  {
    // No new item means an analyse result or a modify with no item was being shown, so the screen
    // returns to Main. After a real modify the screen closes.
    if (this.newItem == null)
      this.InitMain();
    else
      this.CloseScreen();
  }

  private void UpdateSellPriceView()
  {
    // Premium prices show their amount with a leading "№" in gold. Other prices show Amount with a
    // leading "~".
    if (this.systemSellPrice.PremiumAmount > 0)
    {
      this.systemSaleTxt.text = "№" + this.systemSellPrice.PremiumAmount.ToString();
      this.systemSaleTxt.color = UiFormat.GOLD_COLOR;
    }
    else
      this.systemSaleTxt.text = "~" + (object) this.systemSellPrice.Amount;
  }

  /// <summary>
  /// onAnimEnd runs after the Main animation finishes. It carries the deferred cooldown action, or
  /// null.
  /// </summary>
  private void InitMain(Action onAnimEnd = null)
  {
    this.analyseButton.gameObject.SetActive(this.mechanic.IsBlueprintAnalysisActive);
    // Analyse and redraw are mutually exclusive: redraw is visible only when analysis is inactive.
    this.redrawButton.gameObject.SetActive(!this.analyseButton.gameObject.activeSelf);
    // Each action needs an unlocked mechanic and at least one matching improver in the inventory.
    this.redrawButton.interactable = !this.mechanic.IsLocked && this.inventory.RedrawersForBp(this.initialItem.UpgradeBlueprint) != 0;
    this.upgradeButton.interactable = !this.mechanic.IsLocked && this.inventory.UpgradersForBp(this.initialItem.UpgradeBlueprint) != 0;
    this.marketSellButton.interactable = !this.initialItem.Unmarketable;
    if (!this.mechanic.IsLocked)
      ((IEnumerable<GameObject>) this.cooldownIdicators).ForEach<GameObject>((Action<GameObject>) (i => i.SetActive(this.mechanic.InCooldown)));
    else
      ((IEnumerable<GameObject>) this.lockIdicators).ForEach<GameObject>((Action<GameObject>) (i => i.SetActive(true)));
    this.systemSellPrice = Upgrade.GetBlueprintSalePrice(this.settings.Profile.PlayerCars.CurrentCar.StockCar, this.initialItem.UpgradeBlueprint);
    this.UpdateSellPriceView();
    this.animator.Play("Main", (Action) (() =>
    {
      this.UpdateGamepadSelected(new Button[3]
      {
        this.upgradeButton,
        this.redrawButton,
        this.marketSellButton
      });
      onAnimEnd.Fire();
    }));
  }

  private void InitCooldown()
  {
    // Converts the remaining seconds to an absolute end time. For example, 90 s left at Time.time
    // 10 gives an end time of 100.
    this.cooldownUpdEnds = new float?(Time.time + this.mechanic.CooldownTimeLeftSec);
    this.cooldownPrice.text = "№" + this.mechanic.ResetCooldownPrice.PremiumAmount.ToString();
    this.cooldownPrice.color = UiFormat.GOLD_COLOR;
    // Called directly so the countdown label is filled before the Cooldown animation plays,
    // instead of on the next frame.
    this.Update();
    this.animator.Play("Cooldown", (Action) (() => this.UpdateGamepadSelected((Selectable) this.cooldownBtn)));
  }

  private void InitMarketTrade()
  {
    // The car comes from the blueprint when one is set, otherwise from the improver. Its class and
    // tier select the market price table.
    Car car = this.initialItem.__isset.upgradeBlueprint ? this.settings.Cars[this.initialItem.UpgradeBlueprint.CarId] : this.settings.Cars[this.initialItem.UpgradeBlueprintImprover.CarId];
    CarClassTier carClassTier = new CarClassTier()
    {
      CarClass = car.Class,
      Tier = car.Tier
    };
    Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>> dictionary = this.settings.Config.MarketConfig.BlueprintMarketPrice[carClassTier];
    // The blueprint's plus points, cast to UpgradeBlueprintType, select the row holding MIN and
    // MAX prices.
    UpgradeBlueprintType key = (UpgradeBlueprintType) this.initialItem.UpgradeBlueprint.PlusPoints;
    Dictionary<MarketPriceType, Price> marketPriceTypeDict = dictionary[key];
    Price price1 = marketPriceTypeDict[MarketPriceType.MIN];
    Price price2 = marketPriceTypeDict[MarketPriceType.MAX];
    this.priceSlider.onValueChanged.AddListener((UnityAction<float>) (e => this.tradePriceTxt.ShowSingleCurrency((int) this.priceSlider.value, CurrencyType.GOLD)));
    this.priceSlider.minValue = (float) price1.PremiumAmount;
    this.priceSlider.maxValue = (float) price2.PremiumAmount;
    this.priceSlider.wholeNumbers = true;
    // Starts at the midpoint of the range, for example 200 for a range of 100 to 300. The value
    // change fires the listener above, which fills the price label.
    this.priceSlider.normalizedValue = 0.5f;
  }

  private void Update()
  {
    float? cooldownUpdEnds = this.cooldownUpdEnds;
    if (cooldownUpdEnds.HasValue)
    {
      cooldownUpdEnds = this.cooldownUpdEnds;
      // Main is restored only once the time has passed and the mechanic also reports no cooldown.
      // The stored action is not run here.
      if ((double) Time.time >= (double) cooldownUpdEnds.GetValueOrDefault() && !this.mechanic.InCooldown)
      {
        this.cooldownUpdEnds = new float?();
        this.InitMain();
      }
    }
    // Refreshes the countdown at most once per second, and only while unlocked and cooling down.
    // This runs in any animator state.
    if (this.mechanic.IsLocked || !this.mechanic.InCooldown || (double) Time.time < (double) this.cooldownUpdTime)
      return;
    this.cooldownTime.text = this.mechanic.CooldownTimeLeftSec.FormatTime(DateUtils.TimeFormat.DHMS);
    this.cooldownUpdTime = Time.time + 1f;
  }

  private void SendModifyRequest(UpgradeBlueprintImproverType improverType, Price price)
  {
    Action clicked = (Action) (() => this.priceManager.CheckFunds(price, (Action) (() =>
    {
      UIManager.InputLock l = this.uiManager.LockInput();
      // Uses one improver of the requested type for this blueprint's car. Input is unlocked once
      // the animation ends, before the request is sent.
      InventoryItem improver = this.inventory.OneImproverForCar[new KeyValuePair<UpgradeBlueprintImproverType, int>(improverType, this.initialItem.UpgradeBlueprint.CarId)];
      this.currentBp.Anim_Upgrade((Action) (() =>
      {
        l.Unlock();
        this.mechanic.ModifyOrUpgradeBlueprint(this.initialItem, improver, this.settings.Profile.PlayerCars.CurrentCar, (Action<CrewMechanicModifyOrUpgradeBlueprintResponse>) (resp => this.StartCoroutine(this.ShowModifyResult(resp.InventoryItem))), (Action<Exception>) (ex =>
        {
          this.currentBp.Anim_Normal((Action) null);
          this.InitMain();
        }));
      }));
    })));
    // Cooldown deferral works as in OnAnalyseClick. A stored action runs its funds check only
    // after the reset.
    if (this.mechanic.InCooldown)
    {
      this.actionBeforeCooldown = clicked;
      this.InitCooldown();
    }
    else
      clicked();
  }

  private IEnumerator OnCooldownResetSuccess()
  {
    // Waits two frames, then returns to Main. The stored action is passed as onAnimEnd so it runs
    // after the Main animation.
    yield return (object) new WaitForEndOfFrame();
    yield return (object) new WaitForEndOfFrame();
    this.InitMain(this.actionBeforeCooldown);
  }

  private IEnumerator ShowAnalyseResult(InventoryItem item)
  {
    this.analyseOk.gameObject.SetActive(true);
    this.claimBtn.gameObject.SetActive(false);
    // The redraw offer appears only when analysis produced a blueprint. OK is then usable only if
    // a redraw is possible.
    this.analyseRedrawerImg.gameObject.SetActive(item != null);
    this.analyseRedrawPrice.gameObject.SetActive(item != null);
    if (item == null)
    {
      this.analyseText.text = "buttonLabelOk".Localize();
    }
    else
    {
      this.analyseOk.interactable = this.redrawButton.interactable;
      this.analyseText.text = "labelButtonModifyBlueprint".Localize();
    }
    // The redo button is off for analysis results.
    yield return (object) this.StartCoroutine(this.ShowModifyAnalyseResult(item, false));
  }

  private IEnumerator ShowModifyResult(InventoryItem item)
  {
    this.analyseOk.gameObject.SetActive(false);
    this.claimBtn.gameObject.SetActive(true);
    this.newItem = item;
    yield return (object) this.StartCoroutine(this.ShowModifyAnalyseResult(item, true));
    // The nested coroutine ends once the result animations have started, so these events fire
    // before the comparison finishes.
    if (this.newItem == null)
      yield break;
    this.BlueprintRemoved.Fire();
    this.BlueprintAdded.Fire(this.newItem.Id);
  }

  private IEnumerator ShowModifyAnalyseResult(InventoryItem item, bool enableRedoButton = true)
  {
    yield return (object) new WaitForEndOfFrame();
    yield return (object) new WaitForEndOfFrame();
    Action playResult = (Action) (() =>
    {
      // A redo is already in the Result state, so the state is not replayed then.
      if (!this.animator.IsCurrentState("Result"))
        this.animator.Play("Result", (Action) (() => this.UpdateGamepadSelected((Selectable[]) new Button[2]
        {
          this.redoButton,
          this.claimBtn
        })));
      InventoryItem initial = item ?? this.initialItem;
      this.relativePanel.UpdateRelativePanel(initial, this.settings.Profile.PlayerCars.CurrentCar);
    });
    if (item == null)
    {
      this.UpdateTooltipPanel(enableRedoButton);
      this.currentBp.Anim_Normal(playResult);
      // Set after UpdateTooltipPanel, so this text replaces the one it writes.
      this.tooltipTxt.text = "labelCrewMechanic_Tooltip_TopBlueprint".Localize();
    }
    else
    {
      // The original blueprint is spawned as sibling 0 of initialBpRoot, first in its child order.
      // currentBp then switches to the new item for the Compare animation.
      InventoryItemTile oldBp = InventoryItemTile.Spawn(this.initialItem, this.initialBpRoot);
      oldBp.transform.SetSiblingIndex(0);
      this.currentBp.Init(item);
      UIManager.InputLock l = this.uiManager.LockInput();
      this.currentBp.Anim_Normal((Action) (() => this.compareAnim.Play("Compare", (Action) (() =>
      {
        l.Unlock();
        this.UpdateTooltipPanel(enableRedoButton);
        this.UpdateGamepadSelected((Selectable) this.redoButton);
        playResult();
      }))));
    }
  }

  private void UpdateTooltipPanel(bool enableRedoButton = true)
  {
    // Buttons are re-enabled here because OnRedoButton disables them while a redo is in flight.
    this.claimBtn.interactable = true;
    this.redoButton.interactable = true;
    // Redo is offered only when enabled by the caller and the mechanic reports a redo price.
    if (!enableRedoButton || this.mechanic.RedoPrice == null)
    {
      this.redoButton.gameObject.SetActive(false);
      this.tooltipTxt.text = "labelCrewMechanic_Tooltip_Generic".Localize();
    }
    else
    {
      this.tooltipTxt.text = "labelCrewMechanic_Tooltip_RedoAvailable".Localize();
      this.redoButton.gameObject.SetActive(true);
      this.redoPriceTxt.ShowSingleCurrency(this.mechanic.RedoPrice);
    }
  }

  private void OnRedoButton()
  {
    this.priceManager.CheckFunds(this.mechanic.RedoPrice, (Action) (() =>
    {
      UIManager.InputLock l = this.uiManager.LockInput();
      // Claim and redo stay disabled until the next result calls UpdateTooltipPanel, or InitMain
      // takes over after an error.
      this.claimBtn.interactable = false;
      this.redoButton.interactable = false;
      this.compareAnim.Play("Fold", (Action) (() => this.currentBp.Anim_Upgrade((Action) (() =>
      {
        l.Unlock();
        // The redo is requested on initialItem. Its result replaces newItem through
        // ShowModifyResult.
        this.mechanic.RedoBlueprint(this.initialItem, this.settings.Profile.PlayerCars.CurrentCar, (Action<CrewMechanicReworkBlueprintResponse>) (r => this.StartCoroutine(this.ShowModifyResult(r.InventoryItem))), (Action<Exception>) (ex =>
        {
          this.currentBp.Anim_Normal((Action) null);
          this.InitMain();
        }));
      }))));
    }));
  }

  /// <summary>
  /// Exposes the screen's controls and animator to UI tests.
  /// </summary>
  public ManageBlueprintScreen.TestSubjects UITest() => new ManageBlueprintScreen.TestSubjects()
  {
    AnalyseNow = this.analyseButton,
    RedrawPrice = this.modifyPriceTxt,
    Redraw = this.redrawButton,
    UpgradePrice = this.upgradePriceTxt,
    Upgrade = this.upgradeButton,
    Sell = this.systemSellButton,
    MarketTrade = this.marketSellButton,
    Planimator = this.animator,
    RedoAgain = this.redoButton,
    Claim = this.claimBtn,
    AnalyseResult = this.analyseOk
  };

  public struct TestSubjects
  {
    public Button AnalyseNow;
    public Text RedrawPrice;
    public Button Redraw;
    public Text UpgradePrice;
    public Button Upgrade;
    public Button Sell;
    public Button MarketTrade;
    public Planimator Planimator;
    public Button RedoAgain;
    public Button Claim;
    public Button AnalyseResult;
  }
}
