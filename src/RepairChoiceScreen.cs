/*
 * Shows the chosen car's repair price. On confirm it deducts the price and clears the blown flag,
 * or routes the player to the not-enough screen for the missing currency.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.UI;

// Repairs a blown engine for its repair cost: cash, or premium when the car's price asks for it.
public class RepairChoiceScreen : ScreenController
{
    public Text labelCash;
    public Text labelPremium;

    private Action onRepaired;
    private Action onCancel;
    private EVTELIX.PlayerCars.PlayerCar car;

    public void Init(Action onRepaired = null, Action onCancel = null, long playerCarId = 0)
    {
        this.onRepaired = onRepaired;
        this.onCancel = onCancel;
        // A playerCarId of 0 means the currently selected car.
        car = playerCarId != 0 ? settings.Profile.PlayerCars.GetCarById(playerCarId) : settings.Profile.PlayerCars.CurrentCar;
        var price = RepairPrice;
        if (labelCash != null)
        {
            labelCash.text = price.Amount.ToString();
        }
        if (labelPremium != null)
        {
            labelPremium.text = price.PremiumAmount.ToString();
        }
    }

    private Price RepairPrice
    {
        // A car with no repair cost gets a new Price, whose amounts default to 0.
        get { return car.ThriftPlayerCar.EngineBlownRepairCost ?? new Price(); }
    }

    public override void OnBackPressed()
    {
        CloseScreen(onCancel);
    }

    public void OnRepairPressed()
    {
        var price = RepairPrice;
        var profile = settings.Profile;
        // Cash is checked before premium, so a player short of both sees only the cash screen. On
        // either failure nothing is deducted and onCancel is passed on.
        if (!price.IsEnoughFunds(profile))
        {
            uiManager.Open<NotEnoughFundsController>().Init(null, onCancel);
            return;
        }
        if (!price.IsEnoughPremiumFunds(profile))
        {
            uiManager.Open<NotEnoughPremiumController>().Init(null, onCancel);
            return;
        }
        // Both amounts are taken together, only after both checks pass.
        profile.Funds -= price.Amount;
        profile.PremiumFunds -= price.PremiumAmount;
        car.EngineBlown = false;
        CloseScreen(onRepaired);
    }
}
