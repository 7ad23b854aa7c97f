using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Names the car the garage environment shows, and offers the view controls once that car is
/// loaded.
/// </summary>
public class CarPreview : MonoBehaviour
{
    [Inject]
    private EnvironmentManager environmentManager;

    [SerializeField]
    private Text carName;
    [SerializeField]
    private GameObject controls;

    public void Init()
    {
        DependencyInjector.Inject(this);
        var environment = environmentManager.GetAbstractGarageEnvironment();
        if (environment.CurrentPlayerCar != null)
        {
            carName.text = environment.CurrentPlayerCar.Name;
        }
        else if (environment.CurrentCustomBuiltCar != null)
        {
            carName.text = environment.CurrentCustomBuiltCar.Name;
        }
        else
        {
            carName.text = environment.CurrentStockCar.ModelName;
        }
        controls.SetActive(environment.CurrentCar != null);
    }

    /// <summary>
    /// Hides the view controls while a car is loading.
    /// </summary>
    public void NotReady()
    {
        controls.SetActive(false);
    }
}
