using System;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Car = EVTELIX.Cars.Car;

// Name and brand of the car selected in the car list; with no argument, the current car.
public class CarSelectInfo : MonoBehaviour
{
    [Inject] private Settings settings;

    [SerializeField] private Text carName;
    [SerializeField] private Text brandName;

    // Raised when the player renames a car; renaming is not offered on this panel.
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
        SetTexts(playerCar.VisualName, playerCar.BrandName);
    }

    public void UpdateInfo(Car stockCar)
    {
        SetTexts(stockCar.ModelName, stockCar.BrandName);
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
