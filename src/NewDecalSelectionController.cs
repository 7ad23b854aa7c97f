/*
 * Lists the decal packs available for the player's current car and, when a pack is chosen, fills a
 * second list with that pack's decals. Each decal is marked locked when its purchase is forbidden
 * or it needs an inactive VIP customization. Clicking a locked decal shows a ticker naming the
 * lock reason; clicking an unlocked one stores it in SelectedNewDecalInfo and closes the screen.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class NewDecalSelectionController : NguiScreenController
{
    [Inject]
    private VipManager vipManager;
    [Inject]
    private DecalLibrary decalLibrary;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private CustomizationManager customizationManager;

    [SerializeField]
    private UniversalList decalPackList;
    [SerializeField]
    private UniversalList decalList;

    [HideInInspector]
    public CustomizationAsset SelectedNewDecalInfo;
   
    public override void OnBackPressed()
    {
        CloseScreen();
    }

    protected override void OnStart()
    {
        var packs = decalLibrary.GetDecalPacks(settings.Profile.PlayerCars.CurrentCar);
        foreach (var decalPackDesc in packs)
        {
            decalPackList.AddElement(true, decalPackDesc, item =>
            {
                var subcontroller = item.ItemBehaviour.GetComponent<DecalPackSubcontroller>();
                subcontroller.Init(decalPackList, (DecalPackDesc)item.CustomData);
            });
        }
        // Handlers are attached before SelectByIndex(0), so selecting the first pack fires
        // OnDecalPackSelected and the decal list is filled as soon as the screen starts.
        decalPackList.OnSelectionChange += OnDecalPackSelected;
        decalList.OnItemClick += OnDecalSelected;
        decalPackList.SelectByIndex(0);
    }

    /// <summary>
    /// True only when the asset's vip field is set, its Vip flag is true and VIP customization is
    /// not active; an asset with the field unset never counts as VIP locked.
    /// </summary>
    private bool IsVipLocked(CustomizationAsset asset)
    {
        return asset.__isset.vip && asset.Vip && !vipManager.IsCustomizationActive();
    }

    private void OnDecalPackSelected()
    {
        var selectedPack = (DecalPackDesc)decalPackList.SelectedItem.CustomData;
        // Icons come back in the order of the pack's asset names and are read with the same index
        // i as info, so a decal skipped below still uses up its slot.
        var icons = decalLibrary.GetIcons(selectedPack.getDecalAssetNameArray());
        var packName = selectedPack.name;
        decalList.Clear();
        for (var i = 0; i < selectedPack.info.Count; i++)
        {
            var decalInfo = customizationManager.GetDecalAsset(decalLibrary.GetDecalId(packName, selectedPack.info[i].name));
            // A decal with no matching customization asset is left out of the list.
            if (decalInfo == null)
                continue;

            var decalData = new DecalSubcontroller.DecalData
            {
                Icon = icons[i],
                Asset = decalInfo,
                Locked = settings.Profile.Locks.IsPurchaseForbidden(decalInfo) || IsVipLocked(decalInfo)
            };
            decalList.AddElement(false, decalData, item =>
            {
                var subcontroller = item.ItemBehaviour.GetComponent<DecalSubcontroller>();
                subcontroller.Init((DecalSubcontroller.DecalData)item.CustomData);
            });
        }
        decalList.ForceAlign();
    }

    private void OnDecalSelected(UListItem item)
    {
        var subcontroller = item.ItemBehaviour.GetComponent<DecalSubcontroller>();
        if (subcontroller.Data.Locked)
        {
            // The reasons are checked in a fixed order: achievement level first, then VIP, then a
            // generic message when neither explains the lock.
            if (settings.Profile.Locks.IsPurchaseForbiddenByAchievementLevel(subcontroller.Data.Asset))
            {
                var assetAchievements = settings.Config.CustomizationAssetsUnlocksByAchievementLevels(settings.Profile.AchievementLevelVersion);
                // The achievement level needed is looked up by asset id in the config map for the
                // profile's achievement version and formatted without decimals.
                var lockMessage = "errorLabelItemLockedByAchievement".Localize(assetAchievements[subcontroller.Data.Asset.Id].ToString("0"));
                tickersManager.ShowLocalizedMessage(lockMessage);
            }
            else if (IsVipLocked(subcontroller.Data.Asset))
            {
                tickersManager.ShowLocalizedMessage("labelVipWarningTicker".Localize(vipManager.GetCustomizationActiveLevel()));
            }
            else
            {
                tickersManager.ShowMessage("errorLabelItemLockedUnknownReason");
            }
        }
        else
        {
            // The chosen asset stays in this public field after the screen closes.
            SelectedNewDecalInfo = subcontroller.Data.Asset;
            CloseScreen();
        }
    }
}
