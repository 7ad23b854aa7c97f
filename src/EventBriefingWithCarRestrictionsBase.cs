/*
 * Base for briefings whose event requires certain cars. A subclass sets HasSuitableCar,
 * CurCarIsSuitable and SuitableCar, then calls CheckCurrentCarByRestrictions. That shows the
 * change-car button when the current car is unsuitable but another suitable car exists, and the
 * car dealer button when none exists. Racing is enabled only for a suitable current car.
 */
using System.Diagnostics.CodeAnalysis;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

public abstract class EventBriefingWithCarRestrictionsBase : EventBriefingBase
{
    [SerializeField]
    protected GameObject changeCarButton;

    [SerializeField]
    protected GameObject carDealerButton;

    protected bool HasSuitableCar;
    protected bool CurCarIsSuitable;
    protected PlayerCar SuitableCar;

    public void OnChangeCar()
    {
        UIManager.InputLock inputLock = uiManager.LockInput();
        // The current car is switched before events reload, so the events load for SuitableCar.
        // Input stays locked until the lobby loads.
        settings.Profile.PlayerCars.CurrentCar = SuitableCar;
        GameEventManager.LoadEventsForCurrentCar(() =>
        {
            inputLock.Unlock();
            uiManager.LoadScene(SceneName.Lobby);
        });
    }

    public void OnCarDealer()
    {
        ShopFilter.Reset();
        // The subclass filter is applied after Reset, so only its restrictions remain.
        SetShopFilter();
        uiManager.LoadScene(SceneName.Shop);
    }

    protected virtual void SetShopFilter()
    {
    }

    protected virtual void CheckCurrentCarByRestrictions()
    {
        UpdateAdditionalBtns();
    }

    private void UpdateAdditionalBtns()
    {
        changeCarButton.SetActive(!CurCarIsSuitable && HasSuitableCar);
        carDealerButton.SetActive(!CurCarIsSuitable && !HasSuitableCar);

        SetRaceButtonActivity(CurCarIsSuitable);
    }
}
