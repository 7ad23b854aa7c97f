using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Custom paint editor: the player picks a part and a finish, and the hue, saturation and
/// brightness bars of the colour picker give the colour painted on that part.
/// </summary>
public class VMCustomPaint : VMCustomizationBase
{
    [SerializeField]
    private UISlider hueBar;
    [SerializeField]
    private UISlider saturationBar;
    [SerializeField]
    private UISlider brightnessBar;

    private CarPart part = CarPart.ALL;
    private PaintFinishType finish = PaintFinishType.GLOSS;

    protected override void Initialize()
    {
        base.Initialize();
        CustomizationManager.BeginCustomPaint();
        hueBar.onChangeByUser.Add(new EventDelegate(OnColorPicked));
        saturationBar.onChangeByUser.Add(new EventDelegate(OnColorPicked));
        brightnessBar.onChangeByUser.Add(new EventDelegate(OnColorPicked));
        ShowPartPaint();
    }

    public override void OnBackPressed()
    {
        CustomizationManager.EndCustomPaint();
        CustomizationManager.SaveDraft();
        CloseScreen(() =>
        {
            uiManager.Open<VMCustomizationMain>().SetSelectedButton(CustomizationButton.CustomPaint);
        });
    }

    public void SelectPart(CarPart carPart)
    {
        part = carPart;
        ShowPartPaint();
    }

    public void SelectFinish(PaintFinishType finishType)
    {
        finish = finishType;
        OnColorPicked();
    }

    public void ResetColor()
    {
        CustomizationManager.ResetColor(part);
        ShowPartPaint();
    }

    private void OnColorPicked()
    {
        var color = Color.HSVToRGB(hueBar.value, saturationBar.value, brightnessBar.value);
        CustomizationManager.DoCustomPaint(part, color, finish);
    }

    /// <summary>
    /// The bars and the finish show the part's current paint, when it has one.
    /// </summary>
    private void ShowPartPaint()
    {
        var paint = CustomizationManager.GetCurrentPaint(part);
        if (paint == null || paint.Color == null)
        {
            return;
        }
        if (paint.FinishType != null)
        {
            finish = paint.FinishType.Value;
        }
        float hue, saturation, brightness;
        Color.RGBToHSV(paint.Color.Value, out hue, out saturation, out brightness);
        hueBar.value = hue;
        saturationBar.value = saturation;
        brightnessBar.value = brightness;
    }
}
