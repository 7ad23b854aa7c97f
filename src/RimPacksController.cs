/*
 * Offers rim packs, each a list of rim asset names set in the inspector, and opens the rims screen
 * filled with the current car's rims from the chosen pack. The brand field is set by every pack
 * button before OpenRims and is read later inside its close callback and by the unlock popup. The
 * TEC pack stays locked until the player accepts a popup that sets a cross-session unlock flag and
 * opens an external page; a one-time ticker is shown when the app resumes after that. Pack buttons
 * get a "new" marker while a pack holds a configured new rim not yet seen.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System.Linq;
using UnityEngine;

public class RimPacksController : NguiScreenController
{ 
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private CustomizationManager customizationManager;

    [SerializeField]
    private string[] pack3;
    [SerializeField]
    private string[] pack2;
    [SerializeField]
    private string[] pack1;
    [SerializeField]
    private string[] packTEC;

    [SerializeField]
    private GameObject pack3NewMarker;
    [SerializeField]
    private GameObject pack2NewMarker;
    [SerializeField]
    private GameObject pack1NewMarker;
    [SerializeField]
    private GameObject packTECNewMarker;
    [SerializeField]
    private GameObject allRimsButton;

    private enum RimsBrand
    {
        None,
        TEC
    }

    private RimsBrand brand;

    protected override void OnStart()
    {
        // The button that lists every rim without a pack filter is hidden outside debug builds.
        if (!Debug.isDebugBuild) allRimsButton.SetActive(false);
        SetNewMarkers();
    }

    public override void OnBackPressed()
    {
        customizationManager.SaveDraft();
        // The main customization screen is reopened with Rims as the button to highlight for
        // gamepad navigation.
        CloseScreen(() => { uiManager.Open<VMCustomizationMain>().SetSelectedButton(CustomizationButton.Rims); });
    }

    public bool MatchesAndUnlockedAndNotHidden(string[] assetNames, CustomizationAsset asset)
    {
        // A null assetNames skips the name filter, which is how AllRims lists every rim that is
        // not hidden or purchase-locked.
        return !asset.Hidden &&
               !settings.Profile.Locks.IsPurchaseForbidden(asset) &&
               (assetNames == null || assetNames.Contains(customizationManager.GetRimsAssetName(asset)));
    }

    public void PreviewCar()
    {
        uiManager.Open<CustomizationCarViewScreen>();
    }
    
    public void Pack1()
    {
        brand = RimsBrand.None;
        OpenRims(pack1);
    }

    public void Pack2()
    {
        brand = RimsBrand.None;
        OpenRims(pack2);
    }

    public void Pack3()
    {
        brand = RimsBrand.None;
        OpenRims(pack3);
    }

    public void PackTEC()
    {
        // The brand is set before the unlock check because the popup's action callback reads it.
        brand = RimsBrand.TEC;
        if (settings.Profile.CrossSessionData.TECRimsUnlocked)
        {
            OpenRims(packTEC);
        }
        else
        {
            UnlockRims("RimBrands/TEC-Logo-white", "labelGetTecRims", "btnLabelLike");
        }
    }

    public void AllRims()
    {
        brand = RimsBrand.None;
        OpenRims(null);
    }

    private void OpenRims(string[] assetNames)
    {
        // The car's rims are filtered only once this screen has closed and VMRims is open; TECRims
        // is copied from brand at that moment.
        CloseScreen(() =>
        {
            var screen = uiManager.Open<VMRims>();
            screen.TECRims = brand == RimsBrand.TEC;
            screen.Rims.Clear();
            foreach (var asset in settings.Profile.PlayerCars.CurrentCar.StockCar.Customizations.Rims)
            {
                if (MatchesAndUnlockedAndNotHidden(assetNames, asset))
                {
                    screen.Rims.Add(asset);
                }
            }
        });
    }
    
    private void UnlockRims(string image, string message, string button)
    {
        var defaultConfig = new EventsPopupConfig
        {
            RawImage = image,
            PlainText = message.Localize(),
            Title = "labelNewRimsHeader".Localize(),
            CancelButtonText = "labelOfferLater".Localize(),
            ActionButtonText = button.Localize(),
            Character = CharacterType.Girl,
        };
        uiManager.Open<GameEventsPopupScreen>().Init(defaultConfig, () =>
        {
            if (brand == RimsBrand.TEC)
            {
                settings.Profile.CrossSessionData.TECRimsUnlocked = true;
                Application.OpenURL("https://www.facebook.com/tecspeedwheels");
            }
        });
    }

    /// <summary>
    /// Runs on resume (pause false) only after a TEC unlock, and the flag saved afterwards keeps
    /// the ticker from showing again.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause || 
            brand != RimsBrand.TEC || 
            !settings.Profile.CrossSessionData.TECRimsUnlocked ||
            settings.Profile.CrossSessionData.TECRimsUnlockTickerShown)
            return;
        tickersManager.ShowMessage("labelNewRimsTiker");
        settings.Profile.CrossSessionData.TECRimsUnlockTickerShown = true;
    }

    private void SetNewMarkers()
    {
        // With no NewRims list in the config, every marker keeps its scene state.
        if (settings.Config.NewRims == null) return;
        SetNewMarker(pack3, pack3NewMarker);
        SetNewMarker(pack2, pack2NewMarker);
        SetNewMarker(pack1, pack1NewMarker);
        SetNewMarker(packTEC, packTECNewMarker);
    }

    /// <summary>
    /// Turns the marker on for the first new rim id that belongs to this pack and is not yet seen;
    /// the marker is never turned off here.
    /// </summary>
    private void SetNewMarker(string[] assetsNamesInPack, GameObject newMarker)
    {
        foreach (var assetId in settings.Config.NewRims)
        {
            if (!assetsNamesInPack.Contains(customizationManager.GetRimsAssetName(assetId)) ||
                settings.Profile.CrossSessionData.SeenNewRims.Contains(assetId))
                continue;
            var startRimsId = customizationManager.GetStartRimsId();
            // The car's starting rims are recorded as seen rather than flagged as new.
            if (startRimsId.HasValue && startRimsId == assetId)
            {
                settings.Profile.CrossSessionData.AddToSeenNewRims(assetId);
                continue;
            }
            newMarker.SetActive(true);
            break;
        }
    }
}
