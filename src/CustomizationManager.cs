/*
 * Runs one customization session for the player's current car. Start takes a snapshot of the car's
 * customization and makes a working copy from it. The Do*, Reset* and Delete* methods then edit
 * the working copy, render it on the garage car through its appliers, and keep a list of priced
 * actions that records how it differs from the snapshot. PurchaseAndStop sends the working data
 * with the summed price, less coupons, to the server; RestoreTotalAndStop reverts it instead.
 * SaveDraft writes the difference to a thrift file per profile and car, and LoadDraft replays that
 * file through the same Do* methods so actions and prices are rebuilt. Many methods return early
 * outside a session and others use session fields directly, so calls belong between Start and
 * Stop.
 */
#pragma warning disable 0067
// ReSharper disable UnusedMember.Global
// ReSharper disable EventNeverInvoked
// ReSharper disable FieldCanBeMadeReadOnly.Local
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

public class CustomizationManager
{
    /// <summary>
    /// Gives access to the profile (current car, coupon count, lists of seen rims and decals),
    /// price lookup and config lists of new rims and decals.
    /// </summary>
    [Inject] protected Settings Settings;
    [Inject] private VipManager vipManager;
    [Inject] private SystemTools systemTools;
    [Inject] private Client networkClient;
    [Inject] private EnvironmentManager environmentManager;
    [Inject] private ApplicationEventDispatcher applicationEventDispatcher;
    /// <summary>
    /// Maps rims id to asset name. PostConstruct fills it once from the "Rims" text resource, and
    /// both GetRimsAssetName and GetRimsName look names up here.
    /// </summary>
    public Dictionary<int, string> RimsById;

    /// <summary>
    /// Raw session flag only. The Active property also requires that the session references are
    /// non-null.
    /// </summary>
    private bool active;

    private PlayerCar playerCar;

    /// <summary>
    /// Snapshot taken in Start. Every "has this changed" test, every revert and the draft diff
    /// compare against it. Values are copied from it into DataCurrent through Clone or new objects.
    /// </summary>
    private CarCustomizationData dataOnStart;

    /// <summary>
    /// Priced changes since Start, summed by GetTotalActionsPrice. Tint, rims, underglow and decal
    /// actions are removed by type before being re-added, so each kind reflects only the latest
    /// state. Custom paint keeps one entry per part through RemoveCustomPaintActions.
    /// </summary>
    private readonly List<CustomizationAction> actions = new List<CustomizationAction>();

    /// <summary>
    /// The single action shared by every part variant change. It is null when no variant change is
    /// pending, which is what HasChangedCustomParts reports.
    /// </summary>
    private CustomPartsAction customPartsAction;

    /// <summary>
    /// Garage car whose CustomizationApplier and CustomizationApplierEditable render DataCurrent.
    /// Methods that re-render use it without a null check.
    /// </summary>
    private CarGarageCustomization customizationCar;
    
    /// <summary>
    /// Date when customization were opened. After "Do Stock Paint" we need to update it
    /// </summary>
    private CarCustomizationData afterStockPaintData;

    /// <summary>
    /// Working copy that is shown on the car and sent by PurchaseAndStop. Start and InternalRestore
    /// replace it with a clone of dataOnStart. Stop does not clear it.
    /// </summary>
    public CarCustomizationData DataCurrent { get; private set; }

    public int ActionsCount
    {
        get { return actions.Count; }
    }

    public bool HaveActions
    {
        // False outside a session even when the count is non-zero. Stop also clears the list.
        get { return Active && actions.Count > 0; }
    }

    public bool HasChangedCustomParts
    {
        get { return customPartsAction != null; }
    }
    
    /// <summary>
    /// Reset to zero by Start and by DiscardUsedCoupons. UseCoupon raises it only while CouponsLeft
    /// is positive.
    /// </summary>
    public int CouponsUsed { get; private set; }

    public int CouponsLeft
    {
        // Profile coupons minus those spent in this session. For example, 3 owned with 1 used
        // gives 2.
        get { return Settings.Profile.CustomizationCouponsCount - CouponsUsed; }
    }

    public Price OneCouponDiscount
    {
        get { return vipManager.GetCustomizationCouponPrice(); }
    }

    public Price UsedCouponsDiscount
    {
        // Combined discount. With 2 coupons used it is the one-coupon price multiplied by 2, and
        // GetTotalActionsPrice passes it to Take.
        get { return OneCouponDiscount.GetMultiplied(CouponsUsed); }
    }

    private bool Active
    {
        get
        {
            // A session counts as active only if the flag is set and all four session objects
            // exist. Stop nulls three of them, so a partly cleared session reads as inactive.
            return active &&
                   playerCar != null &&
                   customizationCar != null &&
                   dataOnStart != null &&
                   DataCurrent != null;
        }
        set { active = value; }
    }

    private void PostConstruct()
    {
        // Loads the rims table once; the first two lines of the resource are skipped.
        RimsById = ReadCustomizationAssets("Rims", 2);
    }

    public void Start(CarGarageCustomization car)
    {
        // A null car or an already active session is ignored, so a second Start cannot overwrite
        // the snapshot mid-session.
        if (car == null || Active) return;

        CouponsUsed = 0;
        customizationCar = car;
        playerCar = Settings.Profile.PlayerCars.CurrentCar;
        // The snapshot combines the car's own customization with the options of its stock car.
        dataOnStart = new CarCustomizationData(playerCar.Customization, playerCar.StockCar.Customizations);
        // Edits go to a clone, so dataOnStart stays the reference that every comparison uses.
        DataCurrent = dataOnStart.Clone();

        // Suspend saves a draft, and resume or a screen size change re-renders the car. Stop
        // removes these same three handlers.
        applicationEventDispatcher.OnSuspend += OnAppSuspend;
        applicationEventDispatcher.OnResume += OnAppResumeOrScreenSizeChanged;
        applicationEventDispatcher.OnScreenSizeChanged += OnAppResumeOrScreenSizeChanged;

        // The flag is set last, after every field that Active checks has been assigned.
        Active = true;
    }

    private void Stop()
    {
        // Clears the flag and every session field except DataCurrent and CouponsUsed. These stay
        // until the next Start.
        Active = false;
        applicationEventDispatcher.OnSuspend -= OnAppSuspend;
        applicationEventDispatcher.OnResume -= OnAppResumeOrScreenSizeChanged;
        applicationEventDispatcher.OnScreenSizeChanged -= OnAppResumeOrScreenSizeChanged;
        actions.Clear();
        playerCar = null;
        dataOnStart = null;
        customizationCar = null;
        customPartsAction = null;
        afterStockPaintData = null;
    }

    private void OnAppResumeOrScreenSizeChanged()
    {
        if (Active && customizationCar != null)
        {
            // Rebuilds the editable render texture and re-applies the whole working customization.
            customizationCar.CustomizationApplierEditable.RestoreRenderTextureAndApplyAll(DataCurrent);
        }
    }

    private void OnAppSuspend()
    {
        // Keeps unsaved edits on disk when the app is suspended. The result is ignored.
        SaveDraft();
    }

    public void DiscardUsedCoupons()
    {
        CouponsUsed = 0;
    }

    public void UseCoupon()
    {
        // Spending is capped by the profile's coupon count.
        if (CouponsLeft > 0)
        {
            CouponsUsed++;
        }
    }

    public void PurchaseAndStop(Action onSuccess, Action onError)
    {
        // Outside a session neither callback is invoked.
        if (!Active) return;
        // The price is computed at call time and includes the coupon discount and coupon counts.
        Customize(playerCar, DataCurrent.ToThrift(), GetTotalActionsPrice(),
            () =>
            {
                // DeleteDraft reads playerCar.Id, so it must run before Stop nulls playerCar.
                DeleteDraft();
                Stop();
                onSuccess();
            },
            ex =>
            {
                // SaveDraft returns early when not Active, so it must run before Stop. This keeps
                // the edits for a later LoadDraft. The exception is not passed to onError.
                SaveDraft();
                Stop();
                onError();
            }
        );
    }

    protected virtual void Customize(PlayerCar playerCar, Customization customization, Price price, Action onSuccess, Action<Exception> onFailure = null)
    {
        // Only the customization and its price go into the request. The response body is ignored
        // and onSuccess runs on any successful reply.
        var request = new CustomizeRequest
        {
            Customization = customization,
            CustomizationPrice = price,
        };
        networkClient.Send<CustomizeRequest, CustomizeResponse>(Operation.PLAYER_CAR_CUSTOMIZE, request,
            r => onSuccess(), onFailure);
    }

    public bool RestoreTotalAndStop(bool changesDiscarded)
    {    
        // Returns true only when actions existed, changes were not discarded and the draft was
        // written.
        if (!Active) return false;
        bool actionsSaved = false;
        if (actions.Count > 0)
        {
            if (changesDiscarded)
            {
                // Discarding removes any stored draft, so LoadDraft cannot bring these edits back.
                DeleteDraft();
            }
            else
            {
                actionsSaved = SaveDraft();
            }

            // The car's visuals are reset to the start data before the session ends.
            InternalRestore();
        }

        Stop();
        return actionsSaved;
    }

    private void InternalRestore()
    {
        // Unlike Stop, this keeps the session active and coupons untouched. Only the edits are
        // reverted and re-rendered.
        actions.Clear();
        customPartsAction = null;
        afterStockPaintData = null;
        DataCurrent = dataOnStart.Clone();
        customizationCar.CustomizationApplier.ApplyAll(DataCurrent);
    }

    private void RemoveAllAction<T>() where T : CustomizationAction
    {
        // After RemoveAt the next item shifts into slot i, so i is stepped back. For example, with
        // [Tint, Tint, Rims] and T = Tint, both tints are removed and Rims is kept.
        for (int i = 0; i < actions.Count; i++)
        {
            if (!(actions[i] is T)) continue;
            actions.RemoveAt(i);
            --i;
        }
    }

    /// <summary>
    /// Get a customization action.
    /// </summary>
    /// <param name="index">Index in an action stack.</param>
    /// <returns>A customization action.</returns>
    public CustomizationAction GetAction(int index)
    {
        // Out-of-range indexes give null instead of throwing.
        return index >= 0 && index < actions.Count ? actions[index] : null;
    }

    public void DeletePaintActionsOfUnpaintableParts()
    {
        if (actions == null)
            return;

        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].ActionType != ActionType.CustomPaint)
                continue;

            CustomPaintAction item = (CustomPaintAction)actions[i];
            // Paint actions for parts that the current garage car's geometry cannot paint are
            // deleted through DeleteAction, which reverts the data, re-renders and saves a draft.
            // i is stepped back because the item at i was removed.
            if (!environmentManager.GetGarageEnvironment<CustomizationEnvironment>().CurrentCar.Geometry.IsPaintablePart(item.CarPart))
            {
                DeleteAction(item);
                i--;
            }
        }
    }

    /// <summary>
    /// Delete a customization action.
    /// </summary>
    /// <param name="action">A customization action.</param>
    public void DeleteAction(CustomizationAction action)
    {
        // Ignores null and foreign actions. Each branch reverts only the part of DataCurrent that
        // this kind of action changed, taking values from dataOnStart.
        if (action == null || !actions.Contains(action))
            return;

        if (action is TintAction)
        {
            // Tint goes back to the start value.
            DataCurrent.Tint = dataOnStart.Clone().Tint;
        }
        else if (action is RimsAction)
        {
            DataCurrent.Rims = dataOnStart.Clone().Rims;
        }
        else if (action is StockPaintAction)
        {
            // Undoing a stock paint drops the saved post-stock snapshot and restores the start
            // variant. If the start had a variant, custom paints are cleared first, and then the
            // start colours and finishes are copied back. Existing entries are updated and missing
            // ones are rebuilt from the start Info.
            afterStockPaintData = null;
            DataCurrent.StockPaintVariant = dataOnStart.StockPaintVariant;
            if (DataCurrent.StockPaintVariant != null)
            {
                ClearAllCustomPaints();
            }
            if (dataOnStart.Parts != null)
            {
                foreach (var item in dataOnStart.Parts)
                {
                    if (DataCurrent.Parts.ContainsKey(item.Key))
                    {
                        DataCurrent.Parts[item.Key].Color = item.Value.Color;
                        DataCurrent.Parts[item.Key].FinishType = item.Value.FinishType;
                    }
                    else
                    {
                        DataCurrent.Parts[item.Key] = new CarCustomizationData.CarPartInfo(item.Value.Info);
                    }
                }
            }

        }
        else if (action is CustomPaintAction)
        {
            var paintAction = (CustomPaintAction)action;
            // A part painted at start gets its start colour and finish back. Otherwise
            // ClearCustomPaint removes the paint, keeping the entry only if it holds a part
            // variant.
            if (dataOnStart.Parts.ContainsKey(paintAction.CarPart))
            {
                DataCurrent.Parts[paintAction.CarPart].Color = dataOnStart.Clone().Parts[paintAction.CarPart].Color;
                DataCurrent.Parts[paintAction.CarPart].FinishType = dataOnStart.Clone().Parts[paintAction.CarPart].FinishType;
            }
            else
            {
                ClearCustomPaint(paintAction.CarPart);
            }
            // Whole-car paint replaces stock paint, so deleting it also restores the start stock
            // variant.
            if (paintAction.CarPart == CarPart.ALL)
            {
                afterStockPaintData = null;
                DataCurrent.StockPaintVariant = dataOnStart.StockPaintVariant;
            }
        }
        else if (action is CustomPartsAction)
        {
            // ResetCustomParts also sets customPartsAction to null.
            ResetCustomParts();
        }
        else if (action is DecalsAction)
        {
            DecalsAction decalAction = (DecalsAction)action;
            // Swaps the edited layer back for its start version. The old layer is appended at the
            // end of the side's list, not at its earlier position.
            List<DecalLayer> layers = DataCurrent.Decals[(int)decalAction.Side].Layers;
            layers.Remove(decalAction.DecalLayerNew);
            if (decalAction.DecalLayerOld != null)
            {
                layers.Add(decalAction.DecalLayerOld);
            }
        }
        else if (action is UnderglowAction)
        {
            // DoUnderglow with the start value removes any UnderglowAction and adds none, because
            // the value equals the start.
            ResetUnderglow();            
        }

        // Re-renders, removes the action and saves a draft. SaveDraft deletes the draft file when
        // no difference is left.
        customizationCar.CustomizationApplier.ApplyAll(DataCurrent);
        actions.Remove(action);
        SaveDraft();
    }

    public Price GetTotalActionsPrice()
    {
        var price = new Price();
        // Sums every action's price, then applies the coupon discount.
        foreach (var action in actions)
        {
            price.Add(action.Price);
        }

        price.Take(UsedCouponsDiscount);

        if (CouponsUsed > 0)
        {
            // Records how many customization coupons this price spends. When none are used,
            // Coupons is left unset.
            price.Coupons = new Dictionary<Coupon, int>
            {
                { Coupon.CUSTOMIZATION, CouponsUsed }
            };
        }

        return price;
    }

    public void DoCustomPart(CarPart part, CustomizationVariant variant)
    {
        // All variant changes share one action, priced once from the customizable-parts price id,
        // however many parts change.
        if (customPartsAction == null)
        {
            // If it is not an existing CustomPartsAction then create a new one.
            var price = Settings.GetPrice(network_commonConstants.CUSTOMIZABLE_PARTS_PRICE_ID);
            customPartsAction = new CustomPartsAction(price, new Dictionary<CarPart, CarCustomizationData.CarPartInfo>());
            actions.Add(customPartsAction);
        }

        // An existing entry is changed in place, so customPartsAction.Parts and DataCurrent.Parts
        // hold the same object for this part.
        var partData = DataCurrent.Parts.ContainsKey(part)
            ? DataCurrent.Parts[part]
            : new CarCustomizationData.CarPartInfo();
        partData.CarPartVariant = variant;

        customPartsAction.Parts[part] = partData;
        DataCurrent.Parts[part] = partData;

        customizationCar.CustomizationApplier.ApplyAll(DataCurrent);

        // If all parts is installed CustomPartsAction becomes unnecessary.
        foreach (var item in DataCurrent.Parts)
        {
            // The action is kept as soon as any part has a variant that differs from the one
            // installed at start. Parts with no variant are skipped. If every variant matches the
            // start again, the action and its price are dropped.
            if (item.Value.CarPartVariant != null &&
                (item.Value.CarPartVariant.Value != dataOnStart.GetInstalledCarPartVariant(item.Key) ||
                 (item.Value.CarPartVariant != null) != (dataOnStart.GetInstalledCarPartVariant(item.Key) != null)))
                return;
        }

        actions.Remove(customPartsAction);
        customPartsAction = null;
    }

    public bool HasCustomParts(CarGeometry carGeometry)
    {
        // True if any stock custom-part entry passes HasCustomPart. It needs an active session
        // because it reads playerCar.
        var customParts = playerCar.StockCar.Customizations.CustomParts;
        if (customParts != null)
        {
            foreach (var customPart in customParts)
            {
                if (HasCustomPart(carGeometry, customPart.Key))
                    return true;
            }
        }
        return false;
    }

    public bool HasCustomPart(CarGeometry carGeometry, CarPart carPart)
    {
        var customParts = playerCar.StockCar.Customizations.CustomParts;
        var part = carGeometry.GetPart(carPart);
        // Needs at least two variants that appear both in the stock options and in the geometry.
        // For example, stock {A,B,C} with geometry {B,C} gives 2, so true; geometry {B} gives 1,
        // so false.
        return customParts != null &&
               part != null &&
               customParts.ContainsKey(carPart) &&
               customParts[carPart].Intersect(part.Variants).Count() > 1;
    }

    public void DoResetCustomParts()
    {
        // Works even when customPartsAction is null, because removing null simply finds nothing.
        actions.Remove(customPartsAction);
        ResetCustomParts();
        customizationCar.CustomizationApplier.ApplyAll(DataCurrent);
    }

    private void ResetCustomParts()
    {
        // Part variants return to start values. A part added during the session keeps its entry
        // only if it carries a custom colour, and loses just its variant. Otherwise the entry is
        // removed. Keys are copied because entries are removed while iterating.
        var dict = new Dictionary<CarPart, CarCustomizationData.CarPartInfo>(dataOnStart.Parts);
        var list = new List<CarPart>(DataCurrent.Parts.Keys);
        foreach (var part in list)
        {
            if (dict.ContainsKey(part))
            {
                DataCurrent.Parts[part].CarPartVariant = dict[part].CarPartVariant;
            }
            else if (DataCurrent.Parts[part].Color != null)
            {
                DataCurrent.Parts[part].CarPartVariant = null;
            }
            else
            {
                DataCurrent.Parts.Remove(part);
            }
        }
        customPartsAction = null;
    }

    /// <summary>
    /// Apply stock paint.
    /// </summary>
    /// <param name="saveStockPaint">
    /// Save this stock paint for further action deletions.
    /// It is not applicable for stock paint deletion.
    /// </param>
    public void DoStockPaint(CustomizationVariant variant, bool saveStockPaint = false)
    {
        // Both stock and custom paint actions are dropped. A free StockPaintAction carrying the
        // variant's original colour is added only when the variant differs from the start one. All
        // per-part custom paints are then cleared.
        if (!Active) return;
        RemoveAllPaintActions();
        if (variant != dataOnStart.StockPaintVariant)
        {
            actions.Add(new StockPaintAction(
                new Price(),
                CarPaintMaterialLibrary.GetOriginalColor(customizationCar.Geometry.StockPaintVariants[variant])));
        }

        ClearAllCustomPaints();
        DataCurrent.StockPaintVariant = variant;
        customizationCar.CustomizationApplier.ApplyPaintWithDecals(DataCurrent);

        // Kept as the reference that ResetColor prefers over dataOnStart.
        if (saveStockPaint)
        {
            afterStockPaintData = DataCurrent.Clone();
        }
    }

    public Price GetCustomPaintPrice(CarPart carPart, PaintFinishType material)
    {
        // Looks up the stock car's price for this part and finish, and hands out a Clone.
        return playerCar.StockCar.Customizations.CustomPaints[carPart][material].Clone();
    }

    public CarCustomizationData.CarPartInfo GetCurrentPaint(CarPart detail)
    {
        // Uses the part's custom paint if present. Otherwise it builds NORMAL-finish info from the
        // current stock variant's original colour, or returns null when there is no stock variant.
        return DataCurrent.GetCustomPaintInfo(detail) ?? CreateStockPaintInfo(DataCurrent); 
    }

    public void RemoveAllActions()
    {
        // Drops actions by type without reverting DataCurrent or re-rendering.
        RemoveAllAction<CustomPaintAction>();
        RemoveAllAction<DecalsAction>();
        RemoveAllAction<CustomPartsAction>();
        RemoveAllAction<TintAction>();
        RemoveAllAction<RimsAction>();
        RemoveAllAction<StockPaintAction>();
        RemoveAllAction<UnderglowAction>();
    }

    public void DoCustomPaint(CarPart detail, Color color, PaintFinishType material)
    {
        if (!Active) return;
        var paintInfo = GetCurrentPaint(detail);
        // No-op when the finish already matches and the colour is equal at 1/1000 precision, or
        // when the stored colour is null.
        if (paintInfo != null && paintInfo.FinishType == material && (paintInfo.Color == null || CompareColors(paintInfo.Color.Value, color))) return;
        // Whole-car paint clears every per-part paint and every paint action, stock included. A
        // single-part paint replaces only that part's previous action.
        if (detail == CarPart.ALL)
        {
            ClearAllCustomPaints();
            RemoveAllPaintActions();
        }
        else
        {
            RemoveCustomPaintActions(detail);
        }
        // The action is priced from the stock table. Then the data is updated and the editable
        // applier repaints just this part.
        actions.Add(new CustomPaintAction(GetCustomPaintPrice(detail, material),detail, color));
        DataCurrent.Paint(detail, material, color);

        customizationCar.CustomizationApplierEditable.ApplyCustomPaint(detail, DataCurrent);
    }

    public void ResetColor(CarPart detail)
    {
        RemoveCustomPaintActions(detail);
        // After a saved stock paint, resets go back to that state rather than to the session
        // start.
        CarCustomizationData paintData = afterStockPaintData ?? dataOnStart;
        var paintInfo = paintData.GetCustomPaintInfo(detail);
        // The reference has no colour. A single part gets the reference colour back if the
        // reference has an entry for it, otherwise its paint is cleared. ALL clears every part.
        if (paintInfo == null || paintInfo.Color == null)
        {
            if (detail != CarPart.ALL)
            {
                if (paintData.Parts.ContainsKey(detail))
                {
                    DataCurrent.Parts[detail].Color = paintData.Clone().Parts[detail].Color;
                }
                else
                {
                    ClearCustomPaint(detail);
                }
            }
            else
            {
                ClearAllCustomPaints();                
            }
        }
        else
        {
            // The reference colour is repainted, with the finish falling back to NORMAL when
            // unset.
            DataCurrent.Paint(detail, paintInfo.FinishType ?? PaintFinishType.NORMAL, paintInfo.Color.Value);
        }

        if (detail == CarPart.ALL)
        {
            // DoStockPaint also adds a StockPaintAction when this variant differs from the start
            // one.
            if (paintData.StockPaintVariant != null)
            {
                ClearAllCustomPaints();
                DoStockPaint((CustomizationVariant) paintData.StockPaintVariant, false);
            }
            if (paintData.Parts != null)
            {
                var list = new List<CarPart>(paintData.Parts.Keys);
                var dict = new Dictionary<CarPart, CarCustomizationData.CarPartInfo>(paintData.Parts);
                foreach (var carPart in list)
                {
                    // Reference entries with neither colour nor finish, such as variant-only
                    // parts, are skipped. The others overwrite or recreate the current entry.
                    if (dict[carPart].Color == null && dict[carPart].FinishType == null)continue;
                    if (DataCurrent.Parts.ContainsKey(carPart))
                    {
                        DataCurrent.Parts[carPart].Color = dict[carPart].Color;
                        DataCurrent.Parts[carPart].FinishType = dict[carPart].FinishType;
                    }
                    else
                    {
                        DataCurrent.Parts[carPart] = paintData.Clone().Parts[carPart];
                    }
                }
            }
        }

        // Repaints the reset part, or the whole car for ALL.
        customizationCar.CustomizationApplierEditable.ApplyCustomPaint(detail, DataCurrent);
    }
    
    public bool HaveCustomPaintAction(CarPart detail)
    {
        foreach (CustomizationAction action in actions)
        {
            // Looks for a custom paint action on exactly this part. An ALL action matches only a
            // query for ALL.
            if (action.ActionType == ActionType.CustomPaint)
            {
                if (((CustomPaintAction)action).CarPart.Equals(detail))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private CarCustomizationData.CarPartInfo CreateStockPaintInfo(CarCustomizationData dataCurrent)
    {
        // Returns null when no stock variant is set, so GetCurrentPaint can yield null.
        if (dataCurrent.StockPaintVariant != null)
        {
            return new CarCustomizationData.CarPartInfo
            {
                Color =
                    CarPaintMaterialLibrary.GetOriginalColor(
                        customizationCar.Geometry.StockPaintVariants[dataCurrent.StockPaintVariant.Value]),
                FinishType = PaintFinishType.NORMAL
            };
        }

        return null;
    }

    private static bool CompareColors(Color c1, Color c2)
    {
        // Channels are compared after rounding to thousandths. For example, r 0.5004 and 0.4996
        // both round to 500 and count as equal, while 0.5004 and 0.5006 give 500 and 501 and
        // differ.
        return Mathf.RoundToInt(c1.r*1000) == Mathf.RoundToInt(c2.r*1000) &&
               Mathf.RoundToInt(c1.g*1000) == Mathf.RoundToInt(c2.g*1000) &&
               Mathf.RoundToInt(c1.b*1000) == Mathf.RoundToInt(c2.b*1000) &&
               Mathf.RoundToInt(c1.a*1000) == Mathf.RoundToInt(c2.a*1000);
    }

    private void ClearAllCustomPaints()
    {
        // Keys are copied because ClearCustomPaint may remove entries.
        var list = new List<CarPart>(DataCurrent.Parts.Keys);
        foreach (var carPart in list)
        {
            ClearCustomPaint(carPart);
        }
    }

    private void ClearCustomPaint(CarPart carPart)
    {
        // An entry that holds a part variant is kept with its colour and finish cleared. Otherwise
        // the whole entry is removed. The key must already exist in Parts.
        if (DataCurrent.Parts[carPart].CarPartVariant != null)
        {
            DataCurrent.Parts[carPart].Color = null;
            DataCurrent.Parts[carPart].FinishType = null;
        }
        else
        {
            DataCurrent.Parts.Remove(carPart);
        }
    }

    private void RemoveAllPaintActions()
    {
        RemoveAllAction<StockPaintAction>();
        RemoveAllAction<CustomPaintAction>();
    }

    private void RemoveCustomPaintActions(CarPart detail)
    {
        // Removes only the first matching action. This is enough because other paths keep at most
        // one per part.
        for (var i = 0; i < actions.Count; i++)
        {
            CustomPaintAction action = actions[i] as CustomPaintAction;
            if (action != null && action.CarPart == detail)
            {
                actions.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Read customization assets from txt. Format: id, name.
    /// </summary>
    /// <param name="path">Path relative to Resources folder.</param>
    /// <param name="skipLines">Number of lines that will be skiped.</param>
    /// <returns>Dictionary identifier-prefab.</returns>
    public static Dictionary<int, string> ReadCustomizationAssets(string path, int skipLines)
    {
        // Returns an empty map when the resource is missing. Each line after skipLines is split on
        // commas: the first field is parsed as the id and the second is trimmed as the name, so
        // "12, Sport" maps 12 to "Sport". A non-numeric id or a line with no comma throws, and so
        // does a repeated id, through Dictionary.Add.
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null) return dictionary;
        using (StringReader reader = new StringReader(asset.text))
        {
            string text;
            int count = 0;
            while ((text = reader.ReadLine()) != null)
            {
                count++;
                if (count <= skipLines) continue;
                string[] sepString = text.Split(',');
                int id = int.Parse(sepString[0]);
                string name = sepString[1].Trim();
                dictionary.Add(id, name);
            }
        }

        return dictionary;
    }

    public string GetRimsAssetName(int rimsId)
    {
        // An id of zero or less means no rims and gives null.
        return rimsId <= 0 ? null : RimsById.GetOrDefault(rimsId);
    }

    public string GetRimsAssetName(CustomizationAsset rimsAsset)
    {
        return rimsAsset == null ? null : GetRimsAssetName(rimsAsset.Id);
    }

    public string GetRimsName(int rimsId)
    {
        // The localization key is "label" followed by the asset name.
        return rimsId <= 0 ? null : ("label" + RimsById.GetOrDefault(rimsId)).Localize();
    }

    public string GetRimsName(CustomizationAsset rimsAsset)
    {
        return rimsAsset == null ? null : GetRimsName(rimsAsset.Id);
    }

    public int? GetCurrentRimsId()
    {
        return GetRimsId(DataCurrent);
    }

    public int? GetStartRimsId()
    {
        return GetRimsId(dataOnStart);
    }

    /// <summary>
    /// Get rims identifier.
    /// </summary>
    /// <param name="data">Data to receive information from.</param>
    /// <returns>Rims identifier or null.</returns>
    private int? GetRimsId(CarCustomizationData data)
    {
        // Null outside a session, when there are no rims, or when the rims id flag is unset.
        return Active && data != null && data.Rims != null && data.Rims.__isset.rimsId
            ? (int?) data.Rims.RimsId
            : null;
    }

    public Color? GetCurrentRimsColor()
    {
        // Colours are stored as ints and turned back with IntToColor.
        return Active && DataCurrent != null && DataCurrent.Rims != null && DataCurrent.Rims.__isset.color
            ? (Color?) DataCurrent.Rims.Color.IntToColor()
            : null;
    }

    public bool IsCurrentRimProfileLow()
    {
        return Active && DataCurrent != null && DataCurrent.Rims != null && DataCurrent.Rims.__isset.lowProfile && DataCurrent.Rims.LowProfile;
    }

    public void DoCustomRims(int? id, Color? color, bool lowProfile)
    {
        if (!Active) return;
        
        // Looks the id up among the stock car's rims. An unknown id leaves asset null, so no rims
        // id is written.
        CustomizationAsset asset = id != null
            ? playerCar.StockCar.Customizations.Rims.Find(a => a.Id == id.Value)
            : null;
        // The working data and the render update even when the result turns out to match the start
        // and no action is added.
        ApplyRims(asset, color, lowProfile);

        RemoveAllAction<RimsAction>();
        // At start, low profile counts as on only when its flag is set and true.
        bool isProfileChanged = !((dataOnStart.Rims != null && dataOnStart.Rims.__isset.lowProfile && dataOnStart.Rims.LowProfile) == lowProfile);
        bool isRimChanged = GetStartRimsId() != id;
        Color? startColor = dataOnStart.Rims != null && dataOnStart.Rims.__isset.color
            ? (Color?) dataOnStart.Rims.Color.IntToColor()
            : null;
        bool isColorChanged = startColor != color;
        // If nothing differs from the start, no RimsAction remains, because any earlier one was
        // removed above.
        if (!isRimChanged && !isColorChanged && !isProfileChanged) return;

        Price price = new Price();
        // A changed rim adds the asset price and a changed colour adds its paint price. Both need
        // a found asset, so a colour change with no rims adds nothing.
        if (isRimChanged && asset != null)
        {
            price.Add(asset.Price);
        }

        if (isColorChanged && asset != null)
        {
            price.Add(asset.PaintPrice);
        }

        actions.Add(new RimsAction(price, color, GetRimsAssetName(asset)));
    }

    /// <summary>
    /// A rim is new only while it is in the config list and not yet in the profile's seen set.
    /// </summary>
    public bool IsNewRim(int rimId)
    {
        return Settings.Config.NewRims != null &&
               Settings.Config.NewRims.Contains(rimId) &&
               !Settings.Profile.CrossSessionData.SeenNewRims.Contains(rimId);
    }

    public void AddRimToSeenNewRims(int rimId)
    {
        if (IsNewRim(rimId))
        {
            Settings.Profile.CrossSessionData.AddToSeenNewRims(rimId);
        }
    }

    private void ApplyRims(CustomizationAsset asset, Color? color, bool lowProfile)
    {
        // Only the supplied fields are set on a fresh Rims. When there is no asset, no colour and
        // no low profile, the rims are removed.
        if (asset != null || color != null || lowProfile)
        {
            DataCurrent.Rims = new Rims();
            if (asset != null)
            {
                DataCurrent.Rims.RimsId = asset.Id;
            }

            if (color != null)
            {
                DataCurrent.Rims.Color = ((Color)color).ColorToInt();
            }

            if (lowProfile)
            {
                DataCurrent.Rims.LowProfile = true;
            }
        }
        else
        {
            DataCurrent.Rims = null;
        }
        customizationCar.CustomizationApplier.ApplyRims(DataCurrent);
    }

    public void DoTint(CustomizationColor tint)
    {
        if (!Active) return;
        RemoveAllAction<TintAction>();
        // Tint actions are free and are added only when the tint differs from the start by Equals.
        if (!Equals(dataOnStart.Tint, tint))
        {
            actions.Add(new TintAction(new Price(), tint));
        }

        DataCurrent.Tint = tint;
        customizationCar.CustomizationApplier.ApplyTint(DataCurrent);
    }

    public void ResetTint()
    {
        // Replays the start tint, which removes any TintAction without adding one.
        DoTint(dataOnStart.Tint);
    }

    /// <summary>
    /// Get tint color.
    /// </summary>
    /// <returns>Tint color. May return null.</returns>
    public Color? GetCurrentTintColor()
    {
        return Active && DataCurrent != null && DataCurrent.Tint != null && DataCurrent.Tint.__isset.color
            ? (Color?) DataCurrent.Tint.Color.IntToColor()
            : null;
    }

    public Underglow GetUnderglowOnStart()
    {
        return dataOnStart.Underglow;
    }

    public Underglow GetCurrentUnderglow()
    {
        return Active && DataCurrent != null ? DataCurrent.Underglow : null;
    }

    public bool CanDeleteUnderglow()
    {
        // When the car started with underglow, it can be deleted unless a Delete action is already
        // pending. Otherwise it can be deleted only if some underglow is set now.
        if (GetUnderglowOnStart() != null)
        {
            return
                !actions.Any(
                    a =>
                        a.ActionType == ActionType.Underglow && a is UnderglowAction &&
                        ((UnderglowAction)a).UnderglowActionType == UnderglowActionType.Delete);
        }
        return GetCurrentUnderglow() != null;
    }

    public void ResetUnderglow()
    {
        DoUnderglow(dataOnStart.Underglow);
    }

    public void DoUnderglow(Underglow underglow)
    {
        // Null is treated as a delete request.
        if (underglow == null)
        {
            DeleteUnderglow();
            return;
        }

        // Works only in an active session and when the car has an underglow asset.
        if (Active && (DataCurrent.CarCustomizations.__isset.underglowAsset || DataCurrent.CarCustomizations.UnderglowAsset != null))
        {
            ApplyUnderglow(underglow, UnderglowActionType.Install);
        }
    }

    public void DeleteUnderglow()
    {
        if (Active && (DataCurrent.CarCustomizations.__isset.underglowAsset || DataCurrent.CarCustomizations.UnderglowAsset != null))
        {
            ApplyUnderglow(null, UnderglowActionType.Delete);
        }
    }

    private void ApplyUnderglow(Underglow underglow, UnderglowActionType type)
    {
        // Replaces any earlier underglow action. A new one, carrying the car's underglow asset, is
        // added only when the result differs from the start.
        RemoveAllAction<UnderglowAction>();
        if (!Equals(dataOnStart.Underglow, underglow))
        {
            actions.Add(new UnderglowAction(type, DataCurrent.CarCustomizations.UnderglowAsset));
        }
        DataCurrent.Underglow = underglow;
        customizationCar.CustomizationApplier.ApplyUnderglow(DataCurrent);
    }

    /// <summary>
    /// Gets list of layers attached to a given side.
    /// </summary>
    /// <param name="current">If true, returns list of layers before decal edit, otherwise - on start.</param>
    /// <returns>List of layers, may be null.</returns>
    public List<DecalLayer> GetSideDecals(DecalView side, bool current = true)
    {
        // The side's enum value indexes the decal array, and an out-of-range side gives null. The
        // list returned is live, so callers change DataCurrent or dataOnStart directly.
        int index = (int)side;
        CarCustomizationData.DecalInfo[] arr = current
            ? DataCurrent.Decals
            : dataOnStart.Decals;
        return index < 0 || index >= arr.Length
            ? null
            : arr[index].Layers;
    }

    /// <summary>
    /// Checks if there is at least one layer attached.
    /// </summary>
    /// <returns>True if at least one layer is attached.</returns>
    public bool HasDecals()
    {
        // True only when some side has at least one layer.
        foreach (var decalInfo in DataCurrent.Decals)
        {
            if (decalInfo.Layers != null && decalInfo.Layers.Count > 0)
                return true;
        }

        return false;
    }

    public CustomizationAsset GetDecalAsset(int id)
    {
        // Ids of zero or less give null. Otherwise it returns the first stock decal with that id,
        // or null.
        return id <= 0 ? null : playerCar.StockCar.Customizations.Decals.FirstOrDefault(x => x.Id == id);
    }

    public DecalLayer AddDecal(DecalView side, CustomizationAsset decalInfo)
    {
        // A new layer has its id flag unset, scale 500 and a default position: (0.65, 0.5) on TOP
        // and (0.5, 0.2) on other sides, converted with ToServerValue. No action is recorded;
        // RefreshDecalsActions builds those.
        var layer = new DecalLayer
        {
            __isset = { id = false },
            DecalId = decalInfo.Id,
            Scale = 500
        };
        if (side == DecalView.TOP)
        {
            layer.X = MathfUtils.ToServerValue(0.65f);
            layer.Y = MathfUtils.ToServerValue(0.5f);
        }
        else
        {
            layer.X = MathfUtils.ToServerValue(0.5f);
            layer.Y = MathfUtils.ToServerValue(0.2f);
        }

        var layers = GetSideDecals(side);
        if (layers == null)
            return null;

        layers.Add(layer);

        return layer;
    }

    /// <summary>
    /// Delete the decal.
    /// </summary>
    /// <param name="side">Decal side.</param>
    /// <param name="decalLayer">Decal to delete.</param>
    public bool RemoveDecal(DecalView side, DecalLayer decalLayer)
    {
        var layers = GetSideDecals(side);
        // Returns false when the side is invalid or the layer is not on it.
        if (layers == null || !layers.Contains(decalLayer))
            return false;

        layers.Remove(decalLayer);

        return true;
    }

    public void RemoveAllDecals()
    {
        // Clears all three sides and re-renders, but does not rebuild decal actions.
        GetSideDecals(DecalView.LEFT).Clear();
        GetSideDecals(DecalView.RIGHT).Clear();
        GetSideDecals(DecalView.TOP).Clear();
        ApplyAllDecals();
    }

    public ProjectionPlane GetProjectionPlane(DecalView side)
    {
        return customizationCar.CustomizationApplierEditable.GetProjectionPlane(side);
    }

    public void BeginDecalEdit()
    {
        customizationCar.CustomizationApplierEditable.BeginDecalEdit();
    }

    public void EndDecalEdit()
    {
        customizationCar.CustomizationApplierEditable.EndDecalEdit();
    }

    public void BeginCustomPaint()
    {
        customizationCar.CustomizationApplierEditable.BeginCustomPaint(DataCurrent);
    }

    public void EndCustomPaint()
    {
        customizationCar.CustomizationApplierEditable.EndCustomPaint();
    }

    public void ApplyAllDecals()
    {
        customizationCar.CustomizationApplierEditable.ApplyAllDecals(DataCurrent);
    }

    public void ApplyDecalLayer(DecalView side, DecalLayer decalLayer)
    {
        // Passes the layer's index in the side list, which is -1 if the layer is absent.
        customizationCar.CustomizationApplierEditable.ApplyDecalLayer(DataCurrent, side, GetSideDecals(side).IndexOf(decalLayer));
    }

    public void CacheDecalLayers(DecalView side, DecalLayer decalLayer)
    {
        // A null layer maps to index 0.
        int index = decalLayer != null ? GetSideDecals(side).IndexOf(decalLayer) : 0;
        customizationCar.CustomizationApplierEditable.CacheDecalLayers(DataCurrent, side, index);
    }

    public void RefreshDecalsActions()
    {
        // Rebuilds every decal action from scratch. For each side it matches current layers to
        // start layers with TryGetSameInList.
        RemoveAllAction<DecalsAction>();
        foreach (DecalView side in Enum.GetValues(typeof(DecalView)))
        {
            var oldValues = GetSideDecals(side);
            var newValues = GetSideDecals(side, false);

            foreach (var decalActivation in oldValues)
            {
                var decalOnStart = decalActivation.TryGetSameInList(newValues);
                if (decalOnStart == null)
                {
                    // A current layer with no start match becomes Add, priced from its asset, plus
                    // paint if its colour is set.
                    actions.Add(new DecalsAction(GetDecalPrice(decalActivation.DecalId, decalActivation.__isset.color), side, DecalsActionType.Add, decalActivation, null));
                }
                else if (!decalActivation.Equal(decalOnStart))
                {
                    // A matched layer that is no longer Equal becomes Edit, keeping the start
                    // layer for undo.
                    actions.Add(new DecalsAction(GetDecalPrice(decalActivation.DecalId, decalActivation.__isset.color), side, DecalsActionType.Edit, decalActivation, decalOnStart));
                }
            }

            foreach (var decalOnStart in newValues)
            {
                var sameNewValue = decalOnStart.TryGetSameInList(oldValues);
                if (sameNewValue == null)
                {
                    // A start layer with no current match becomes Delete, with a null price.
                    actions.Add(new DecalsAction(null, side, DecalsActionType.Delete, null, decalOnStart));
                }
            }
        }
    }

    private Price GetDecalPrice(int decalId, bool colored)
    {
        // An unknown decal id gives an empty price.
        Price price = new Price();
        var decal = GetDecalAsset(decalId);
        if (decal != null)
        {
            price.Add(decal.Price);

            if (colored)
            {
                price.Add(decal.PaintPrice);
            }
        }

        return price;
    }

    public bool IsNewDecal(int decalId)
    {
        // A decal is new only while it is in the config list and not yet in the profile's seen
        // set.
        return Settings.Config.NewDecals != null
               && Settings.Config.NewDecals.Contains(decalId)
               && !Settings.Profile.CrossSessionData.SeenNewDecals.Contains(decalId);
    }

    /// <summary>
    /// Mark new decal as seen.
    /// </summary>
    /// <param name="decalId">Decal id.</param>
    /// <returns>True if it was the first time this decal was visible.</returns>
    public bool AddToSeenNewDecals(int decalId)
    {
        // The decal is recorded as seen only on its first call, and the return value reports
        // whether this happened.
        bool isFirstTimeVisible = IsNewDecal(decalId);
        if (isFirstTimeVisible)
        {
            Settings.Profile.CrossSessionData.AddToSeenNewDecals(decalId);
        }
        return isFirstTimeVisible;
    }


    /// <summary>
    /// Save customization draft into local storage.
    /// </summary>
    /// <returns>True if there are unsaved changes and file was successfully written.</returns>
    public bool SaveDraft()
    {
        try
        {
            // Exceptions are logged and reported as false.
            return InternalSaveDraft();
        }
        catch (Exception ex)
        {
            Log.Exception(ex);
        }
        return false;
    }

    /// <summary>
    /// Load customization draft.
    /// </summary>
    /// <returns>True if draft is applied.</returns>
    public bool LoadDraft()
    {
        try
        {
            // Exceptions are logged and reported as false.
            return InternalLoadDraft();
        }
        catch (Exception ex)
        {
            Log.Exception(ex);
        }
        return false;
    }

    /// <summary>
    /// Clear draft file saved locally.
    /// </summary>
    public void DeleteDraft()
    {
        try
        {
            // Outside a session playerCar is null. The exception that follows is caught and
            // logged, and no file is deleted.
            InternalDeleteThriftDraft(GetDraftFilePath(playerCar.Id));
        }
        catch (Exception ex)
        {
            Log.Exception(ex);
        }
    }

    private bool InternalSaveDraft()
    {
        // Writes only what differs from dataOnStart.
        if (!Active) return false;
        var draft = new CarCustomizationDraftData();

        //Underglow
        if (!Equals(DataCurrent.Underglow, dataOnStart.Underglow))
        {
            // Underglow is stored whenever it differs from the start.
            draft.Underglow = DataCurrent.Underglow;
        }
        //Tint
        if (DataCurrent.Tint != null && !DataCurrent.Tint.Equals(dataOnStart.Tint))
        {
            // Only a non-null tint that differs from the start is stored.
            draft.Tint = DataCurrent.Tint;
        }
        //StockPaint
        if (DataCurrent.StockPaintVariant != null && !DataCurrent.StockPaintVariant.Equals(dataOnStart.StockPaintVariant))
        {
            // Only a non-null variant that differs from the start is stored.
            draft.StockPaintVariant = DataCurrent.StockPaintVariant.Value;
        }
        //Rims
        if (DataCurrent.Rims != null && !DataCurrent.Rims.Equals(dataOnStart.Rims))
        {
            // Only non-null rims that differ from the start are stored.
            draft.Rims = DataCurrent.Rims;
        }
        //Parts
        if (DataCurrent.Parts != null)
        {
            foreach (var item in DataCurrent.Parts)
            {
                // Parts whose Info equals the start entry are skipped. Any other current part
                // stores its full Info. Parts present only at start are not written.
                if (dataOnStart.Parts.ContainsKey(item.Key) && dataOnStart.Parts[item.Key].Info.Equals(item.Value.Info))
                    continue;
                if (draft.Parts == null)
                {
                    draft.Parts = new Dictionary<CarPart, CarPartInfo>();
                }
                draft.Parts[item.Key] = item.Value.Info;
            }
        }
        //Decals
        if (DataCurrent.Decals != null)
        {
            // Sides are compared up to the shorter array, and each index is cast back to its
            // DecalView.
            var length = Mathf.Min(DataCurrent.Decals.Length, dataOnStart.Decals.Length);
            for (int index = 0; index < length; index++)
            {
                DecalView view = (DecalView)index;
                List<DecalLayer> oldValues = dataOnStart.Decals[index].Layers;
                List<DecalLayer> newValues = DataCurrent.Decals[index].Layers;
                // Uses the same matching as RefreshDecalsActions. A current layer without a start
                // match is added, and a matched but different layer is edited.
                for (int i = 0; i < newValues.Count; i++)
                {
                    var newDecal = newValues[i];
                    var oldDecal = newDecal.TryGetSameInList(oldValues);
                    if (oldDecal == null)
                    {
                        // Added decals
                        if (draft.AddedDecals == null)
                        {
                            draft.AddedDecals = new Dictionary<DecalView, List<DecalLayer>>();
                        }
                        if (!draft.AddedDecals.ContainsKey(view))
                        {
                            draft.AddedDecals[view] = new List<DecalLayer>();
                        }

                        draft.AddedDecals[view].Add(newDecal);
                    }
                    else if (!newDecal.Equal(oldDecal))
                    {
                        // Changed decals
                        if (draft.EditedDecals == null)
                        {
                            draft.EditedDecals = new Dictionary<DecalView, List<DecalLayer>>();
                        }

                        if (!draft.EditedDecals.ContainsKey(view))
                        {
                            draft.EditedDecals[view] = new List<DecalLayer>();
                        }

                        draft.EditedDecals[view].Add(newDecal);
                    }
                }

                // Start layers with no current match are recorded as removed.
                for (int i = 0; i < oldValues.Count; i++)
                {
                    var oldDecal = oldValues[i];
                    var newDecal = oldDecal.TryGetSameInList(newValues);
                    if (newDecal != null) continue;

                    // Deleted decals
                    if (draft.RemovedDecals == null)
                    {
                        draft.RemovedDecals = new Dictionary<DecalView, List<DecalLayer>>();
                    }

                    if (!draft.RemovedDecals.ContainsKey(view))
                    {
                        draft.RemovedDecals[view] = new List<DecalLayer>();
                    }

                    draft.RemovedDecals[view].Add(oldDecal);
                }
            }
        }

        // Relies on the draft's __isset flags, which the assignments above set.
        bool savedChanges = (draft.__isset.tint || draft.__isset.stockPaintVariant || draft.__isset.rims || draft.__isset.parts || draft.__isset.addedDecals || draft.__isset.editedDecals || draft.__isset.removedDecals || draft.__isset.underglow);
        if (!savedChanges)
        {
            // When nothing differs, any old draft file is removed and false is returned.
            DeleteDraft();
            return false;
        }

        string directoryPath = GetDraftDirectoryPath();
        // The directory is created before the file is written.
        systemTools.CreateDirectory(directoryPath);
        string path = GetDraftFilePath(playerCar.Id, directoryPath);
        InternalSaveThriftDraft(path, draft);
        return true;
    }

    protected virtual void InternalSaveThriftDraft(string draftPath, CarCustomizationDraftData draft)
    {
        systemTools.SaveThriftToFile(draftPath, draft);
    }

    private bool InternalLoadDraft()
    {
        // False outside a session or when no draft loads.
        if (!Active) return false;
        string path = GetDraftFilePath(playerCar.Id);
        var draft = InternalLoadThriftDraft(path);
        if (draft == null) return false;

        // Underglow first to save its order in DataCurrent
        InternalRestore();
        // The working data has just been reset to the start values. Each section now replays its
        // difference through the public Do* methods, so actions and prices are rebuilt as if the
        // user had made the changes.
        if (draft.__isset.underglow && !Equals(draft.Underglow, DataCurrent.Underglow))
        {
            DoUnderglow(draft.Underglow);
        }

        //Tint
        if (draft.Tint != null)
        {
            //Restore tint data price as we usually don't store it
            if (DataCurrent.Tint != null)
            {
                // The current tint's price is copied onto the draft tint, so Equals compares the
                // tint itself.
                draft.Tint.Price = DataCurrent.Tint.Price;
            }
            if (!draft.Tint.Equals(DataCurrent.Tint))
            {
                DoTint(draft.Tint);
            }
        }
        //StockPaint
        if (draft.__isset.stockPaintVariant && !(draft.StockPaintVariant == DataCurrent.StockPaintVariant &&
                                            (draft.StockPaintVariant != null) ==
                                            (DataCurrent.StockPaintVariant != null)))
        {
            // Replayed when the draft variant is set and differs from the current one. The variant
            // is not saved as a reset point.
            DoStockPaint(draft.StockPaintVariant);
        }
        //Rims
        if (draft.Rims != null && !draft.Rims.Equals(DataCurrent.Rims))
        {
            // Id and colour are passed only when their flags are set.
            int? rimsId = draft.Rims.__isset.rimsId ? (int?)draft.Rims.RimsId : null;
            Color? color = draft.Rims.__isset.color ? (Color?)draft.Rims.Color.IntToColor() : null;

            DoCustomRims(rimsId, color, draft.Rims.LowProfile);
        }
        //Parts
        if (draft.Parts != null)
        {
            foreach (var item in draft.Parts)
            {
                var key = item.Key;
                var info = item.Value;
                // A variant is replayed when the draft sets one and the current part is missing,
                // has a different variant, or has none.
                if (info.__isset.carPartVariant && (!DataCurrent.Parts.ContainsKey(key) || (DataCurrent.Parts[key].CarPartVariant != info.CarPartVariant || DataCurrent.Parts[key].CarPartVariant == null)))
                {
                    DoCustomPart(key, info.CarPartVariant);
                }
                // Paint is replayed only when both colour and finish are set. It is skipped if the
                // current part already has that int colour and finish, and it is bracketed by
                // Begin/EndCustomPaint.
                if (info.__isset.color && info.__isset.finishType)
                {
                    CarCustomizationData.CarPartInfo partData;
                    if (DataCurrent.Parts.TryGetValue(key, out partData) &&
                    partData.Color != null &&
                    info.Color == partData.Info.Color &&
                    info.FinishType == partData.FinishType)
                    {
                        continue;
                    }

                    Color color = info.Color.IntToColor();
                    BeginCustomPaint();
                    DoCustomPaint(key, color, info.FinishType);
                    EndCustomPaint();
                }
            }
        }

        //Decals
        bool decalsChanged = false;
        //Remove Decals
        if (draft.RemovedDecals != null)
        {
            // Decals are replayed in the order removed, edited, added. Only layers still present
            // on the side are removed.
            foreach (var item in draft.RemovedDecals)
            {
                DecalView view = item.Key;
                List<DecalLayer> newValues = item.Value;
                List<DecalLayer> oldValues = DataCurrent.Decals[(int)view].Layers;

                for (int i = 0; i < newValues.Count; i++)
                {
                    var decalActivation = newValues[i].TryGetSameInList(oldValues);
                    if (decalActivation != null)
                    {
                        RemoveDecal(view, decalActivation);
                        decalsChanged = true;
                    }
                }
            }
        }

        //Edit Decals
        if (draft.EditedDecals != null)
        {
            foreach (var item in draft.EditedDecals)
            {
                List<DecalLayer> oldValues = DataCurrent.Decals[(int)item.Key].Layers;
                List<DecalLayer> newValues = item.Value;

                for (int i = 0; i < newValues.Count; i++)
                {
                    var fromValue = newValues[i];
                    var decalActivation = fromValue.TryGetSameInList(oldValues);
                    if (decalActivation != null && !decalActivation.Equal(fromValue))
                    {
                        // The stored state is copied onto the matching current layer.
                        decalActivation.CopyFrom(fromValue);
                        decalsChanged = true;
                    }
                }
            }
        }

        //Add Decals
        if (draft.AddedDecals != null)
        {
            foreach (var item in draft.AddedDecals)
            {
                DecalView view = item.Key;
                List<DecalLayer> newValues = item.Value;
                List<DecalLayer> oldValues = DataCurrent.Decals[(int)view].Layers;

                for (int i = 0; i < newValues.Count; i++)
                {
                    var from = newValues[i];
                    // A layer is skipped when an equal one already exists or its asset is unknown.
                    // Otherwise AddDecal makes a default layer, which then takes the stored
                    // values.
                    if (from.TryGetEqualInList(oldValues) != null)
                        continue;

                    var decalInfo = GetDecalAsset(from.DecalId);
                    if (decalInfo == null)
                        continue;

                    var to = AddDecal(view, decalInfo);
                    if (to != null)
                    {
                        to.CopyFrom(from);
                        decalsChanged = true;
                    }
                }
            }
        }
        if (decalsChanged)
        {
            // Decals are rendered once, inside an edit bracket, and their actions are then
            // rebuilt.
            BeginDecalEdit();
            ApplyAllDecals();
            EndDecalEdit();
            RefreshDecalsActions();
        }

        // True only if the replay produced actions.
        return HaveActions;
    }

    protected virtual CarCustomizationDraftData InternalLoadThriftDraft(string draftFilePath)
    {
        // Returns null when no draft is found, which InternalLoadDraft reads as nothing to load.
        return systemTools.LoadThriftFromFile<CarCustomizationDraftData>(draftFilePath);
    }

    protected virtual void InternalDeleteThriftDraft(string draftPath)
    {
        // Virtual, so derived classes can change how the draft is removed.
        systemTools.DeleteFile(draftPath);
    }

    private string GetDraftDirectoryPath()
    {
        // Drafts live under the cache data path.
        return systemTools.GetCacheDataPath() + "/CarCustomizationDrafts";
    }

    private string GetDraftFilePath(long playerCarId)
    {
        return GetDraftFilePath(playerCarId, GetDraftDirectoryPath());
    }

    private string GetDraftFilePath(long playerCarId, string directoryPath)
    {
        // One file per profile and car. For example, profile 7 and car 42 give
        // ".../CarCustomizationDrafts/draft7_42.thrift".
        return directoryPath + "/" + "draft" + Settings.Profile.Id + "_" + playerCarId + ".thrift";
    }
}
