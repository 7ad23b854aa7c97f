/*
 * Drives one prize card in a row of sibling cards: a card with no PrizeCard stays locked,
 * otherwise it waits for a tap, asks GameEventManager to open it and then shows the reward.
 * Revealing needs three flags, set by OnClick, by the server callback in OnOpened and by the
 * external OnAnimated call, and InitOpened does nothing until all three hold, so whichever arrives
 * last triggers the reveal. A consumable snapshot taken before the request lets the reveal show
 * only the gained amount. Blueprints and improvers go through a reward popup first; the reveal
 * then ends in SetInventoryItem, which sets Finished and invokes the callback given to Apply.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using System;
using System.Collections.Generic;

public class PrizeCardSubcontroller : MonoBehaviour
{
    [Inject]
    private UIManager uiManager;
    [Inject]
    private Settings settings;
    [Inject]
    private ErrorHandler errorHandler;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private GameEventManager gameEventManager;

    [SerializeField]
    private GameObject lockedGO;
    [SerializeField]
    private GameObject tapToOpenGO;
    [SerializeField]
    private GameObject openedGO;
    [SerializeField]
    private GameObject openedDiscardedGO;

    [SerializeField]
    private GameObject openedBoosterGO;
    [SerializeField]
    private UILabel openedBoosterNameLabel;
    [SerializeField]
    private UILabel openedBoosterDescLabel;
    [SerializeField]
    private UISprite openedBoosterIconSprite;

    [SerializeField]
    private GameObject openedBlueprintParentGO;
    [SerializeField]
    private GameObject openedImproverParentGO;
    [SerializeField]
    private GameObject openedConsumableParentGO;

    /// <summary>
    /// Id returned by OpenPrizeCard; at reveal time it is looked up first in the profile inventory
    /// and then in the pending inventory list.
    /// </summary>
    private int inventoryItemId;
    /// <summary>
    /// clicked, opened and animated are the three gates of InitOpened; clicked is also read by
    /// sibling cards to allow one opening at a time, and in this class it is reset only when the
    /// request fails.
    /// </summary>
    private bool clicked;
    private bool opened;
    private bool animated;
    private PrizeCard prizeCard;
    private bool isWinner;
    private Action onFinishedAction;
    private PrizeCardSubcontroller[] otherCards;
    /// <summary>
    /// Snapshot of positive consumable amounts taken in OnClick just before the request; it stays
    /// null until the first tap and is read only by the consumable branch of SetInventoryItem.
    /// </summary>
    private Dictionary<Consumable, int> consumablesBeforeOpen;

    public bool Finished { get; private set; }
    /// <summary>
    /// A card applied with a null PrizeCard counts as locked: it ignores taps and OnAnimated, and
    /// InitOpened never reveals it.
    /// </summary>
    public bool Locked { get { return prizeCard == null; } }

    private void Awake()
    {
        DependencyInjector.Inject(this);
        // Collects every card under the same parent, this one included; GetComponentsInChildren
        // with its default arguments skips inactive objects, so cards inactive at Awake are not
        // seen by the sibling check in OnClick.
        otherCards = transform.parent.GetComponentsInChildren<PrizeCardSubcontroller>();
    }

    public void Apply(PrizeCard card, Action onFinished, bool isWinner)
    {
        this.isWinner = isWinner;
        prizeCard = card;
        onFinishedAction = onFinished;
        // Clears any reward panel left from a previous Apply before choosing the locked or closed
        // look.
        HideAllOpened();
        if (Locked)
        {
            InitLocked();
        }
        else
        {
            InitClosed();
        }
    }

    private void InitLocked()
    {
        lockedGO.SetActive(true);
        tapToOpenGO.SetActive(false);
        // Disabling the collider as well as hiding the object keeps a locked card from taking
        // taps.
        tapToOpenGO.GetComponent<Collider>().enabled = false;
        openedGO.SetActive(false);
    }

    private void InitClosed()
    {
        lockedGO.SetActive(false);
        tapToOpenGO.SetActive(true);
        tapToOpenGO.GetComponent<Collider>().enabled = true;
        openedGO.SetActive(false);
    }

    public void OnClick()
    {
        if (clicked || Locked)
        {
            return;
        }
        // Only one card can be mid-opening: a sibling that was clicked but is not yet both opened
        // and animated blocks this tap, while fully revealed siblings are skipped. This card's own
        // entry passes because its clicked is still false here.
        foreach (var other in otherCards)
        {
            if (other.clicked)
            {
                if (other.animated && other.opened)
                    continue;
                else
                    return;
            }
        }

        clicked = true;
        // Input stays locked until the server answers; OnOpened or the error handler releases it.
        var inputLock = uiManager.LockInput();

        // Taken before the request so the reveal can subtract the old stack, e.g. 3 before and 5
        // after shows a gain of 2.
        consumablesBeforeOpen = GetConsumables();
        // On error the input lock is released and clicked is cleared, so the card can be tapped again.
        gameEventManager.OpenPrizeCard(prizeCard.Id, (id) => OnOpened(id, inputLock), (ex) => { inputLock.Unlock(); clicked = false; errorHandler.Handle(ex); });
    }

    public Dictionary<Consumable, int> GetConsumables()
    {
        var ret = new Dictionary<Consumable, int>();
        // With no inventory list the snapshot is empty, so any consumable later counts as fully
        // gained.
        if (settings.Profile.InventoryItems == null)
        {
            return ret;
        }

        foreach (var item in settings.Profile.InventoryItems)
        {
            if (item.__isset.consumable && item.Amount > 0)
            {
                // Add expects each consumable to appear once among positive-amount items; a
                // repeated key would throw ArgumentException.
                ret.Add(item.Consumable, item.Amount);
            }
        }

        return ret;
    }

    private void OnOpened(int id, UIManager.InputLock inputLock)
    {
        // Input is released as soon as the answer arrives; the reveal itself may still wait for
        // OnAnimated.
        inputLock.Unlock();
        inventoryItemId = id;
        opened = true;
        InitOpened();
    }

    public void OnAnimated()
    {
        if (animated || Locked)
        {
            return;
        }
        animated = true;
        InitOpened();
    }

    private void InitOpened()
    {
        // Lets OnOpened and OnAnimated arrive in either order: only the call that finds all flags
        // set performs the reveal.
        if (!clicked || !opened || !animated || Locked)
        {
            return;
        }

        lockedGO.SetActive(false);
        tapToOpenGO.SetActive(false);
        tapToOpenGO.GetComponent<Collider>().enabled = false;
        openedGO.SetActive(true);

        var item = settings.Profile.GetInventoryItem(inventoryItemId);
        if (item == null) // Not in inventory due to slots overflow - still in pending inventory.
        {
            item = GetPendingInventoryItem(inventoryItemId);
        }
        // Blueprints and improvers are announced in a reward popup whose title depends on
        // isWinner, and the card's own display waits for OnShown; other items go straight to
        // SetInventoryItem.
        if (item != null && (item.__isset.upgradeBlueprint || item.__isset.upgradeBlueprintImprover))
        {
            // Read before Open, so the OnShown handler is attached to the screen that was active
            // under the popup, not to the popup itself.
            var popup = (uiManager.ActiveScreen);
            popup.OnShown += () => SetInventoryItem(item);
            var controller = uiManager.Open<RewardPopupScreen>();
            string title = isWinner ? "labelUndergroundEventWin" : "labelUndergroundEventLost";
            controller.Init(title.Localize(), "labelUСCLAIMPRIZE".Localize(), new List<RewardPrize> { item.ToRewardPrize() });
        }
        else
        {
            SetInventoryItem(item);
        }
    }

    private InventoryItem GetPendingInventoryItem(int id)
    {
        foreach (var item in settings.Profile.PendingInventoryItems)
        {
            if (item.Id == id)
            {
                return item;
            }
        }
        return null;
    }

    private void SetInventoryItem(InventoryItem item)
    {
        // Set before the visuals are built; onFinishedAction is invoked only after them, as the
        // last step.
        Finished = true;

        HideAllOpened();

        if (item.UpgradeBlueprint != null)
        {
            openedBlueprintParentGO.SetActive(true);
            var controller = AbstractItemSubcontroller.Create<ItemSmallBlueprintSubcontroller>(openedBlueprintParentGO);
            controller.AbsoluteValues = false;
            controller.Init(item.UpgradeBlueprint, false, false, false, false);
        }
        else if (item.UpgradeBlueprintImprover != null)
        {
            openedImproverParentGO.SetActive(true);
            AbstractItemSubcontroller.Create<ItemSmallImproverSubcontroller>(openedImproverParentGO).Init(item.UpgradeBlueprintImprover, false);
        }
        else if (item.__isset.carBooster)
        {
            openedBoosterGO.SetActive(true);
            // A booster value not listed below leaves the icon, name and description as they were,
            // while the booster panel is still shown.
            switch (item.CarBooster)
            {
                case CarBooster.POWER_BOOST:
                    openedBoosterIconSprite.spriteName = "Underground-Booster-Power";
                    openedBoosterNameLabel.text = "labelBoosterName1".Localize();
                    openedBoosterDescLabel.text = "labelBoosterShortInfoFuel".Localize();
                    break;
                case CarBooster.GRIP_BOOST:
                    openedBoosterIconSprite.spriteName = "Underground-Booster-Grip";
                    openedBoosterNameLabel.text = "labelBoosterName2".Localize();
                    openedBoosterDescLabel.text = "labelBoosterShortInfоGrip".Localize();
                    break;
                case CarBooster.NITRO_BOOST:
                    openedBoosterIconSprite.spriteName = "Underground-Booster-Nitro";
                    openedBoosterNameLabel.text = "labelBoosterName3".Localize();
                    openedBoosterDescLabel.text = "labelBoosterShortInfoN20".Localize();
                    break;
                case CarBooster.PERFECT_RT_BOOST:
                    openedBoosterIconSprite.spriteName = "Underground-Booster-Perfect";
                    openedBoosterNameLabel.text = "labelBoosterName4".Localize();
                    openedBoosterDescLabel.text = "labelBoosterShortInfoDelayBox".Localize();
                    break;
            }
        }
        else
        {
            openedConsumableParentGO.SetActive(true);
            var amount = item.Amount;
            // Shows the gain rather than the new total: with 4 before and 4 after the amount is 0,
            // so the item counts as discarded and an overflow ticker is shown.
            if (consumablesBeforeOpen.ContainsKey(item.Consumable))
            {
                amount -= consumablesBeforeOpen[item.Consumable];
            }
            var discarded = amount <= 0;
            if (discarded)
            {
                tickersManager.ShowMessage("errorAwardsConsumablesOverflow");
            }
            AbstractItemSubcontroller.Create<ItemSmallConsumableSubcontroller>(openedConsumableParentGO).Init(item.Consumable, amount, discarded);
        }

        onFinishedAction.Invoke();
    }

    private void HideAllOpened()
    {
        // openedDiscardedGO is only ever hidden, here; the discarded state is passed to the
        // consumable view instead.
        openedDiscardedGO.SetActive(false);
        openedBoosterGO.SetActive(false);
        openedBlueprintParentGO.SetActive(false);
        openedImproverParentGO.SetActive(false);
        openedConsumableParentGO.SetActive(false);
    }
}
