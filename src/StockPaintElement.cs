/*
 * Shows one stock paint option as a swatch, with a primary colour and an optional secondary colour
 * on both NGUI sprites and Unity UI images, each used only when assigned. One Init reads colours
 * from a paint material, the other parses hex colour strings. Both store the variant, clear the
 * selection mark and activate the element.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class StockPaintElement : MonoBehaviour
{
    [SerializeField]
    private GameObject selectedGO;
    [SerializeField]
    private UISprite uiSprite1;
    [SerializeField]
    private UISprite uiSprite2;
    [SerializeField]
    private Image colorImage1;
    [SerializeField]
    private Image colorImage2;

    public CustomizationVariant customizationVariant { get; private set; }

    public void Init(CustomizationVariant variant, Material m)
    {
        // The primary colour is taken from the material through CarPaintMaterialLibrary.
        var color1 = CarPaintMaterialLibrary.GetOriginalColor(m);
        customizationVariant = variant;
        if (colorImage1 != null)
        {
            colorImage1.color = color1;
        }
        if (uiSprite1 != null)
        {
            uiSprite1.color = color1;
        }
        // The secondary swatch is only turned on when the material has a static decal texture, and
        // it uses the material's static decal colour.
        if (m.GetTexture("_StaticDecalMap") != null)
        {
            if (uiSprite2 != null)
            {
                uiSprite2.color = m.GetColor("_StaticDecalColor");
                uiSprite2.gameObject.SetActive(true);
            }
            if (colorImage2 != null)
            {
                colorImage2.color = m.GetColor("_StaticDecalColor");
                colorImage2.gameObject.SetActive(true);
            }
        }
        SetSelect(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Expects at least two entries, given as hex without the leading "#", which is added before
    /// parsing.
    /// </summary>
    public void Init(CustomizationVariant variant, string[] colors)
    {
        customizationVariant = variant;
        Color color1, color2;
        ColorUtility.TryParseHtmlString("#" + colors[0], out color1);
        // The secondary swatch is only turned on when the second entry parses as a colour; a
        // failed primary parse is not checked.
        var hasSecondary = ColorUtility.TryParseHtmlString("#" + colors[1], out color2);

        if (colorImage1 != null)
        {
            colorImage1.color = color1;
        }
        if (uiSprite1 != null)
        {
            uiSprite1.color = color1;
        }
        if (hasSecondary)
        {
            if (uiSprite2 != null)
            {
                uiSprite2.color = color2;
                uiSprite2.gameObject.SetActive(true);
            }
            if (colorImage2 != null)
            {
                colorImage2.color = color2;
                colorImage2.gameObject.SetActive(true);
            }
        }
        SetSelect(false);
        gameObject.SetActive(true);
    }

    public void SetSelect(bool newSelect)
    {
        selectedGO.SetActive(newSelect);
    }
}
