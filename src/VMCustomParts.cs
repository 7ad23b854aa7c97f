using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Custom parts editor: a variant chosen for a part is installed on the car at once.
/// </summary>
public class VMCustomParts : VMCustomizationBase
{
    private CarPart part = CarPart.ALL;

    protected override void Initialize()
    {
        base.Initialize();
        // Once this view has been seen the main menu stops pointing at it.
        settings.Profile.CrossSessionData.CustomPartsViewShown = true;
    }

    public override void OnBackPressed()
    {
        CustomizationManager.SaveDraft();
        CloseScreen(() =>
        {
            uiManager.Open<VMCustomizationMain>().SetSelectedButton(CustomizationButton.CustomParts);
        });
    }

    public void SelectPart(CarPart carPart)
    {
        part = carPart;
    }

    public void SelectVariant(CustomizationVariant variant)
    {
        CustomizationManager.DoCustomPart(part, variant);
    }

    public void ResetParts()
    {
        CustomizationManager.DoResetCustomParts();
    }
}
