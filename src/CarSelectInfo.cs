using System;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Car = EVTELIX.Cars.Car;

// Name and brand of the car selected in the car list; with no argument, the current car. A player's
// own car can be renamed here, as the shop names a bought car.
public class CarSelectInfo : MonoBehaviour
{
    [Inject] private Settings settings;
    [Inject] private UIManager uiManager;
    [Inject] private CarPurchaseManager carPurchaseManager;

    [SerializeField] private Text carName;
    [SerializeField] private Text brandName;
    [SerializeField] private GameObject renameButton;

    private PlayerCar playerCar;

    // Raised when the player renames a car.
    public event Action OnCarNameChanged;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    public void UpdateInfo()
    {
        DependencyInjector.Inject(this);
        UpdateInfo(settings.Profile.PlayerCars.CurrentCar);
    }

    public void UpdateInfo(PlayerCar playerCar)
    {
        this.playerCar = playerCar;
        SetRenameButton(true);
        SetTexts(playerCar.VisualName, playerCar.BrandName);
    }

    public void UpdateInfo(Car stockCar)
    {
        playerCar = null;
        SetRenameButton(false);
        SetTexts(stockCar.ModelName, stockCar.BrandName);
    }

    public void OnRenamePressed()
    {
        var car = playerCar;
        uiManager.Open<RenameCarController>().Init(car.VisualName, false, (name, share) =>
            carPurchaseManager.ChangePlayerCarName(car, name, () =>
            {
                UpdateInfo(car);
                OnCarNameChanged.Fire();
            }));
    }

    private void SetRenameButton(bool active)
    {
        if (renameButton != null)
        {
            renameButton.SetActive(active);
        }
    }

    private void SetTexts(string name, string brand)
    {
        if (carName != null)
        {
            carName.text = name;
        }
        if (brandName != null)
        {
            brandName.text = brand;
        }
    }
}
