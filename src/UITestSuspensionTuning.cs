/*
 * Tests the suspension tuning screen by driving the UI from the lobby garage through Upgrades and
 * SUSPENSION, then waiting for buttons, sliders, stars and markers to reach expected states. Setup
 * unlocks suspension tuning and sets the tutorial stage on the shared profile. Tests then reshape
 * that profile with EmptyInventory or MaxUpgradeCurrentCar before LoadScreen, so the screen is
 * built from the altered data. Each test is an iterator of presses and waits. The helpers
 * returning IEnumerator run through StartCoroutine, so each check finishes before the next step
 * starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX.Network.Thrift.Model;

public class UITestSuspensionTuning : UITestGenericFunctions
{
    [Inject]
    EnvironmentManager environmentManager;

    OfflineSuspensionManager suspensionManager;

    public UITestSuspensionTuning()
    {
        
    }

    [UISetUp]
    public override void Init()
    {
        base.Init();
        // The as cast leaves suspensionManager null unless the resolved SuspensionManager is an
        // OfflineSuspensionManager, and EmptyInventory dereferences it.
        suspensionManager = DependencyInjector.Resolve<SuspensionManager>() as OfflineSuspensionManager;
        // Runs before every test, so each starts with suspension tuning unlocked and tutorial
        // stage 4; SuspensionLocked takes the unlock back out.
        settings.Profile.Locks.UnlockedContent.Add(EVTELIX.Network.Thrift.Model.UnlockableContent.SUSPENSION_TUNING);
        settings.Profile.CrossSessionData.SuspensionTutorialStage = 4;
    }

    void EmptyInventory()
    {
        // Removes only items whose Thrift suspensionTuningUpgrade field is set and leaves all
        // other inventory items in place.
        settings.Profile.InventoryItems.RemoveAll(i => i.__isset.suspensionTuningUpgrade);
        suspensionManager.CreateSuspensionInventory = false;
    }

    void MaxUpgradeCurrentCar()
    {
        // Builds one FULL-level upgrade per SuspensionTuningType value, each keyed by a fresh
        // offlineModeManager.NextId, then replaces the car's whole active-upgrade dictionary
        // rather than merging into it.
        Dictionary<int, SuspensionTuningUpgrade> upgrade = new Dictionary<int, SuspensionTuningUpgrade>();
        foreach(SuspensionTuningType type in Enum.GetValues(typeof(SuspensionTuningType)))
        {
            upgrade[offlineModeManager.NextId] = new SuspensionTuningUpgrade() { Type = type, Level = SuspensionTuningLevel.FULL };
        }
        settings.Profile.PlayerCars.CurrentCar.SuspensionActiveUpgrades = upgrade;
    }

    [UITest]
    public IEnumerable SuspensionLocked()
    {
        // With the unlock removed, pressing SUSPENSION is expected to bring up a Ticker object
        // instead of the tuning screen.
        settings.Profile.Locks.UnlockedContent.Remove(EVTELIX.Network.Thrift.Model.UnlockableContent.SUSPENSION_TUNING);
        yield return LoadLobbyGarage();
        yield return Press("Tile-Upgrades");
        yield return WaitScreenAppeared<VMUpgradeCategories>();
        yield return Press("SUSPENSION");
        yield return WaitFor(new ObjectAppeared<Ticker>());

    }

    [UITest]
    public IEnumerable Empty()
    {
        // With no suspension upgrades owned, Save, Reset, ResetStock and all three sliders must be
        // non-interactable, no header stars or slot markers show, and the upgrade button is
        // present.
        EmptyInventory();

        yield return StartCoroutine(LoadScreen());

        yield return StartCoroutine(TopPanelActive(false, false, false));
        yield return StartCoroutine(SlidersActive(false));
        yield return StartCoroutine(HeaderStarsEnabled(0));
        yield return StartCoroutine(UpgradeMarkersActive(0));
        yield return WaitFor(new ObjectAppeared("Element-Suspension-UpgradeButton"));

        yield return Press("Slot-4");
    }

    [UITest]
    public IEnumerable UpgradeCategory()
    {

        yield return StartCoroutine(LoadScreen());

        yield return StartCoroutine(TopPanelActive(false, false, false));
        yield return StartCoroutine(SlidersActive(false));
        yield return StartCoroutine(HeaderStarsEnabled(0));
        // Uses the inventory as setup leaves it, where all four slots show the MarkerNew badge.
        yield return StartCoroutine(UpgradeMarkersActive(4));

        yield return Press("Element-Suspension-UpgradeButton");
        yield return WaitFor(new ObjectAppeared<SuspensionUpgradePopup>());

        yield return WaitFor(new ObjectVisible("DesignTitle/Star-1", false));
        yield return WaitFor(new ObjectVisible("DesignTitle/Star-2", false));
        yield return WaitFor(new ObjectVisible("DesignTitle/Star-3", false));    
        
        yield return WaitFor(new ObjectAppeared("Element-SuspensionUpgradeTileSmall-0"));
        yield return WaitFor(new ObjectAppeared("Element-SuspensionUpgradeTileSmall-1"));
        yield return WaitFor(new ObjectAppeared("Element-SuspensionUpgradeTileSmall-2"));
        yield return WaitFor(new ObjectAppeared("Btn-Market"));
        // Each tile's Button-Upgrade stays hidden until that tile's Content is pressed, which is
        // why the steps below press Content before Button-Upgrade.
        yield return WaitFor(new ObjectDisappeared("Element-SuspensionUpgradeTileSmall-0/ButtonSelector/Button-Upgrade"));
        yield return WaitFor(new ObjectDisappeared("Element-SuspensionUpgradeTileSmall-1/ButtonSelector/Button-Upgrade"));
        yield return WaitFor(new ObjectDisappeared("Element-SuspensionUpgradeTileSmall-2/ButtonSelector/Button-Upgrade"));

        yield return Press("Element-SuspensionUpgradeTileSmall-2/Content");
        yield return Press("Element-SuspensionUpgradeTileSmall-2/ButtonSelector/Button-Upgrade");
        // Applying the upgrade closes the popup, after which the sliders become interactable, the
        // upgrade button goes away and the header shows three stars.
        yield return WaitFor(new ObjectDisappeared<SuspensionUpgradePopup>());

        yield return StartCoroutine(SlidersActive(true));
        yield return WaitFor(new ObjectDisappeared("Element-Suspension-UpgradeButton"));
        yield return StartCoroutine(HeaderStarsEnabled(3));

        // The Slot-1 marker is expected to be hidden once the upgrade is applied.
        yield return WaitVisible("Slot-1/MarkerNew", false);
    }

    [UITest]
    public IEnumerable MarketShortcut()
    {
        // Starts from an empty inventory: the popup's Btn-Market leads to VMInventory, buying the
        // first listed item (Element-0000) returns to the popup, and the new tile 0 is then
        // applied.
        EmptyInventory();
       
        yield return StartCoroutine(LoadScreen());
        yield return Press("Slot-4");
        // Slot-4 is expected to have no third slider while no upgrade is owned.
        yield return WaitFor(new ObjectDisappeared("Element-Suspension-Slider-3/SliderAdv/Slider"));

        yield return Press("Element-Suspension-UpgradeButton");
        yield return WaitFor(new ObjectAppeared<SuspensionUpgradePopup>());

        yield return Press("Btn-Market");
        yield return WaitScreenAppeared<VMInventory>();
        yield return WaitFor(new ObjectAppeared("Element-0000"));

        yield return Press("Button-Buy");
        yield return WaitFor(new ObjectAppeared<SuspensionUpgradePopup>());

        yield return WaitFor(new ObjectAppeared("Element-SuspensionUpgradeTileSmall-0"));
        yield return Press("Element-SuspensionUpgradeTileSmall-0/Content");
        yield return Press("Element-SuspensionUpgradeTileSmall-0/ButtonSelector/Button-Upgrade");
        yield return WaitFor(new ObjectDisappeared("Element-Suspension-UpgradeButton"));
    }

    [UITest]
    public IEnumerable TuneSuspension()
    {
        MaxUpgradeCurrentCar();
        yield return StartCoroutine(LoadScreen());

        // MaxUpgradeCurrentCar is what makes the sliders interactable here.
        yield return StartCoroutine(SlidersActive(true));
        CarGarage car = environmentManager.GetAbstractGarageEnvironment().CurrentCar;
        CarDetails startPhysics = car.CarX.GetCarDesc().ToCarDetails().Clone();

        // Casting j to SuspensionTuningType assumes enum values 1 to 4 match Slot-1 to Slot-4. The
        // slider count for each slot comes from GetParameters().Length, so a type with two
        // parameters looks up Slider-1 and Slider-2.
        for (int j = 1; j <= 4; j++)
        {
            yield return Press("Slot-" + j);
            List<Slider> sliders = new List<Slider>();
            for (int i = 1; i <= ((SuspensionTuningType)j).GetParameters().Length; i++)
            {
                string slName = string.Format("Element-Suspension-Slider-{0}/SliderAdv/Slider", i);
                // GameObject.Find returns null when no object has that path, so GetComponent would
                // then throw a NullReferenceException.
                Slider sl = GameObject.Find(slName).GetComponent<Slider>();
                sliders.Add(sl);
            }

            foreach (Slider slider in sliders)
            {
                float startingVal = slider.normalizedValue;
                // Moving any slider off its start value must make Save, Reset and ResetStock all
                // interactable. Physics is read with the slider at 0 and again after restoring
                // startingVal.
                slider.normalizedValue = 0;

                yield return StartCoroutine(TopPanelActive(true, true, true));
                CarDetails physicsSliderChanged = car.CarX.GetCarDesc().ToCarDetails().Clone();

                slider.normalizedValue = startingVal;
                CarDetails physicsSliderBack = car.CarX.GetCarDesc().ToCarDetails().Clone();
            }
        }

        // After the loop the screen still shows Slot-4, so this finds Slider-1 of that slot.
        Slider slider1 = GameObject.Find("Element-Suspension-Slider-1/SliderAdv/Slider").GetComponent<Slider>();

        float slider1StartVal = slider1.normalizedValue;
        slider1.normalizedValue = 0;

        yield return Press("Header/Btn-Reset");
        // Reset restores the slider, so it is set to 0 again to leave an unsaved change for Save
        // to commit.
        slider1.normalizedValue = 0;
        yield return Press("Header/Save");
        // After saving, Save and Reset are disabled while ResetStock stays available. ResetStock
        // then flips this, enabling Save and Reset and disabling itself until the next Save.
        yield return StartCoroutine(TopPanelActive(false, false, true));
        CarDetails newPhysics = car.CarX.GetCarDesc().ToCarDetails().Clone();

        yield return Press("Header/Btn-ResetStock");
        yield return StartCoroutine(TopPanelActive(true, true, false));
        yield return Press("Header/Save");

        CarDetails revertedPhysics = car.CarX.GetCarDesc().ToCarDetails().Clone();
    }

    [UITest]
    public IEnumerable Testdrive()
    {
        MaxUpgradeCurrentCar();

        yield return StartCoroutine(LoadScreen());

        Slider slider1 = GameObject.Find("Element-Suspension-Slider-1/SliderAdv/Slider").GetComponent<Slider>();
        // Pushes slider 1 to its maximum and reads the garage car's suspension tuning. The same
        // tuning is read again from the race player car once a scene whose name starts with Race
        // has loaded.
        slider1.normalizedValue = 1;

        SuspensionTuning tunedPhysics = environmentManager.GetAbstractGarageEnvironment().CurrentCar.CarX.GetCarDesc().ToCarDetails().ToSuspensionTuning();

        yield return Press("Btn-TestDrive");
        yield return WaitFor(new SceneLoadedStartsWith("Race"));

        SuspensionTuning driftDetails = (environmentManager.GetRaceEnvironment().PlayerCar.CarX).GetCarDesc().ToCarDetails().ToSuspensionTuning();
    }

    /// <summary>
    /// Shared navigation used by most tests: lobby garage, Upgrades tile, then the SUSPENSION
    /// category. It waits for the screen and then for its SuspensionTuningPanel before returning.
    /// </summary>
    IEnumerator LoadScreen()
    {
        yield return LoadLobbyGarage();

        yield return Press("Tile-Upgrades");
        yield return WaitScreenAppeared<VMUpgradeCategories>();
        yield return Press("SUSPENSION");
        yield return WaitScreenAppeared<SuspensionTuningScreen>();

        yield return WaitFor(new ObjectAppeared<SuspensionTuningPanel>());
    }

    IEnumerator TopPanelActive(bool saveActive, bool resetActive, bool stockActive)
    {
        // The arguments map in order to Save, Btn-Reset and Btn-ResetStock.
        yield return StartCoroutine(CheckInteractable("Header/Save", saveActive));
        yield return StartCoroutine(CheckInteractable("Header/Btn-Reset", resetActive));
        yield return StartCoroutine(CheckInteractable("Header/Btn-ResetStock", stockActive));
    }

    IEnumerator SlidersActive(bool active)
    {
        // Only sliders 1 to 3 are checked.
        yield return StartCoroutine(CheckInteractable("Element-Suspension-Slider-1/SliderAdv/Slider", active));
        yield return StartCoroutine(CheckInteractable("Element-Suspension-Slider-2/SliderAdv/Slider", active));
        yield return StartCoroutine(CheckInteractable("Element-Suspension-Slider-3/SliderAdv/Slider", active));
    }

    IEnumerator HeaderStarsEnabled(int stars)
    {
        // Shows the first stars markers and hides the rest: stars 2 expects the first two visible
        // and "(2)" hidden, and any value of 3 or more shows all three.
        yield return WaitVisible("Element-Suspension-Category/name/Image-UpgradeMarker", 1 <= stars);
        yield return WaitVisible("Element-Suspension-Category/name/Image-UpgradeMarker (1)", 2 <= stars);
        yield return WaitVisible("Element-Suspension-Category/name/Image-UpgradeMarker (2)", 3 <= stars);
    }

    IEnumerator UpgradeMarkersActive(int activeMarkers)
    {
        // Same rule over the four slots: 0 hides every MarkerNew and 4 shows all of them.
        yield return WaitFor(new ObjectVisible("Slot-1/MarkerNew", 1 <= activeMarkers));
        yield return WaitFor(new ObjectVisible("Slot-2/MarkerNew", 2 <= activeMarkers));
        yield return WaitFor(new ObjectVisible("Slot-3/MarkerNew", 3 <= activeMarkers));
        yield return WaitFor(new ObjectVisible("Slot-4/MarkerNew", 4 <= activeMarkers));
    }
}
