using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draws a team logo: one RawImage for each decal layer, placed, turned, scaled, tinted and
/// flipped as the layer says. The default image shows when the logo has no layers.
/// </summary>
public class TeamLogoController : MonoBehaviour
{
    [SerializeField]
    private RawImage defaultImage;
    [SerializeField]
    private bool bigTexture;

    private readonly TeamLogoLibrary library = new TeamLogoLibrary();
    private readonly List<RawImage> layers = new List<RawImage>();

    public void Init(TeamLogo logo)
    {
        // Layer images are reused across Init calls, so leftovers of the previous logo are hidden.
        foreach (var layer in layers)
        {
            layer.gameObject.SetActive(false);
        }
        var textured = library.LoadTeamLogo(logo, bigTexture);
        if (defaultImage != null)
        {
            defaultImage.enabled = textured.layers.Count == 0;
        }
        var rectTransform = transform as RectTransform;
        var globalScale = 1f;
        for (int i = 0; i < textured.layers.Count; i++)
        {
            var layer = textured.layers[i];
            var image = GetLayerImage(i);
            image.gameObject.SetActive(true);
            image.gameObject.ResetTransform(transform);
            // The first layer's texture height fits the logo to this object's height.
            if (i == 0 && layer.texture != null && layer.texture.height > 0 && rectTransform != null)
            {
                globalScale = rectTransform.rect.height / layer.texture.height;
            }
            var decal = layer.decalLayer;
            image.rectTransform.localPosition = new Vector3((float)decal.X, (float)decal.Y, 0f);
            image.rectTransform.localRotation = Quaternion.AngleAxis((float)decal.Angle, Vector3.forward);
            image.rectTransform.localScale = Vector3.one * (float)decal.Scale * globalScale;
            var color = decal.Color.ToColor();
            color.a = 1f;
            image.color = color;
            image.texture = layer.texture;
            if (layer.texture != null)
            {
                image.rectTransform.sizeDelta = new Vector2(layer.texture.width, layer.texture.height);
            }
            image.uvRect = decal.Flipped ? new Rect(1f, 0f, -1f, 1f) : new Rect(0f, 0f, 1f, 1f);
        }
    }

    private RawImage GetLayerImage(int index)
    {
        if (layers.Count > index)
        {
            return layers[index];
        }
        var go = new GameObject("layer" + index, typeof(RectTransform)) { layer = gameObject.layer };
        var image = go.AddComponent<RawImage>();
        image.raycastTarget = false;
        layers.Add(image);
        return image;
    }
}
