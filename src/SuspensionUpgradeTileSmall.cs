/*
 * Builds a small tile for a suspension tuning upgrade. The level chooses the background colour and
 * star count, and config maps the level to a percentage. The indicator and parameter rows show
 * that percentage as is, or, for the player's current car, as the difference from the same-type
 * suspension already active. Init collects parameter rows on every call and hides the upgrade
 * button; EnableUpgradeButton then links the button's visibility to the toggle. The view mode is
 * sampled at the end of its animation, so the tile appears in its final state without playing it.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class SuspensionUpgradeTileSmall : InventoryItemTile
{
    [Inject] SpriteManager spriteManager;

    [SerializeField] Planimator planimator;
    [SerializeField] Button upgradeButton;

    [SerializeField] public Text UpgradePrice;

    [SerializeField] Image background;
    [SerializeField] Image icon;
    [SerializeField] Toggle toggle;
    [SerializeField] Text unitName;
    [Header("Upgrade Indicator"), SerializeField] Text upgradeValueTxt;
    [SerializeField] Image arrowUp;
    [SerializeField] Image arrowDown;

    [SerializeField] Image[] stars;

    [SerializeField] RectTransform paramPool;

    /// <summary>
    /// Collected again on each Init, not once in Awake.
    /// </summary>
    List<BlueprintParameterView> parameters;

    public Toggle Toggle { get { return toggle; } }

    public override void Init(InventoryItem item)
    {
        base.Init(item);
        parameters = BlueprintParameterView.CollectViews(paramPool);
        var state = Options.IsBlueprintsAdvancedView ? "AdvancedMode" : "SimpleMode";
        // Sampling at time 1 jumps straight to the end of the state.
        planimator.Sample(state, 1f);
        // The level cast to int indexes the shared colour table, which holds keys 0 to 3.
        background.color = InventoryItemTile.BackgroundColor[(int)item.SuspensionTuningUpgrade.Level];
        icon.sprite = spriteManager.GetSuspensionUgradeImage(item.SuspensionTuningUpgrade);
        unitName.text = ("Upgrade_SUSPENSION_" + item.SuspensionTuningUpgrade.Type).Localize();
        SetUpgradeValues(item.SuspensionTuningUpgrade);
        SetParameters(item.SuspensionTuningUpgrade);
        SetStars(item.SuspensionTuningUpgrade);
        upgradeButton.gameObject.SetActive(false);
    }

    public void EnableUpgradeButton(UnityEngine.Events.UnityAction onClick)
    {
        // Listeners are added, not replaced, so each call stacks another handler on the button and
        // the toggle.
        upgradeButton.onClick.AddListener(onClick);
        toggle.onValueChanged.AddListener(toggleOn =>
        {
            // The button is visible only while the tile is toggled on.
            upgradeButton.gameObject.SetActive(toggleOn);
        });
    }

    void SetUpgradeValues(SuspensionTuningUpgrade suspensionUpgrade)
    {
        arrowUp.gameObject.SetActive(false);
        arrowDown.gameObject.SetActive(false);

        // Absolute percentage for this level, shown unchanged when the upgrade is for another car.
        int value = settings.Config.SuspensionTuningConfig.Levels[suspensionUpgrade.Level];
        upgradeValueTxt.text = value + "%";
        if (settings.Profile.PlayerCars.CurrentCar.StockCar.Id == suspensionUpgrade.CarId)
        {
            int currentValue = 0;
            var activeSuspension = settings.Profile.PlayerCars.CurrentCar.GetActiveSuspensionUpgrade(suspensionUpgrade.Type);
            if (activeSuspension != null)
            {
                currentValue = settings.Config.SuspensionTuningConfig.Levels[activeSuspension.Level];
            }
            // For example, a new level at 20% against an active 15% gives 5, the up arrow and
            // "5%". With no active suspension the current value stays 0, so the full value counts
            // as a gain.
            value -= currentValue;
            arrowDown.gameObject.SetActive(value < 0);
            arrowUp.gameObject.SetActive(value > 0);
            upgradeValueTxt.text = Mathf.Abs(value) + "%";
        }
    }

    void SetParameters(SuspensionTuningUpgrade suspensionUpgrade)
    {
        int value = settings.Config.SuspensionTuningConfig.Levels[suspensionUpgrade.Level];
        bool sameCar = suspensionUpgrade.CarId == settings.Profile.PlayerCars.CurrentCar.StockCar.Id;
        int currentValue = 0;
        if (sameCar)
        {
            var activeSuspension = settings.Profile.PlayerCars.CurrentCar.GetActiveSuspensionUpgrade(suspensionUpgrade.Type);
            if (activeSuspension != null)
            {
                currentValue = settings.Config.SuspensionTuningConfig.Levels[activeSuspension.Level];
            }
        }
        var parametersArray = suspensionUpgrade.Type.GetParameters();
        int i = 0;
        // Stops at the shorter of the type's parameters and the available rows, so extra
        // parameters are dropped rather than indexed past the row list.
        for (; i < parametersArray.Length && i < parameters.Count; i++)
        {
            var parameter = parameters[i];
            // Every parameter of the type shows the same difference.
            var diff = value - currentValue;
            var valueString = Mathf.Abs(diff) + "%";
            parameter.SetTexts("Upgrade_SUSPENSION_" + parametersArray[i], valueString);
            if (sameCar)
            {
                // The paint flags come from whether the difference is zero and whether it is
                // positive.
                parameter.PaintValueRelative(diff == 0, diff > 0, diff > 0);
            }
            else
            {
                parameter.PaintValueAbsolute();
            }
        }
        for (; i < parameters.Count; i++)
        {
            parameters[i].Disable();
        }
    }

    void SetStars(SuspensionTuningUpgrade suspensionUpgrade)
    {
        int i = 0;
        // Shows the first Level stars, capped by the array length, and hides the rest; for
        // example, level 2 with three stars shows two.
        for (; i < stars.Length && i < (int)suspensionUpgrade.Level; i++)
        {
            stars[i].gameObject.SetActive(true);
        }
        for (; i < stars.Length ; i++)
        {
            stars[i].gameObject.SetActive(false);
        }
    }
}
