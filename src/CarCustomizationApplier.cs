/*
 * Concrete applier that owns one reusable paint map texture. Each paint pass renders the paint
 * mask, decals and outline into a temporary render texture, then copies the result into that paint
 * map.
 */
using UnityEngine;

public class CarCustomizationApplier : AbstractCarCustomizationApplier
{
    private Texture2D paintMap;

    protected override void Awake()
    {
        base.Awake();

        paintMap = CreateTexture2D();
    }

    /// <summary>
    /// The paint map is detached from the materials before the texture is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        ClearMaterialParameters();
        DestroyTexture2D(ref paintMap);
        MemoryCleaner.CleanMemory();
    }

    /// <summary>
    /// Returns the same paintMap instance on every call, so the materials keep pointing at a
    /// texture whose contents are refreshed in place.
    /// </summary>
    protected override Texture DrawPaintMapTexture(CarCustomizationData carCustomizationData)
    {
        var maskTexture = GetTemporaryRenderTexture();
        Clear(maskTexture);
        // Paint mask is drawn first, then decals on top, then the outline pass over the combined
        // result.
        PaintMapBuilder.DrawPaintMap(maskTexture, Geometry.MeshRenderers);

        DecalMapBuilder.DrawDecals(maskTexture, carCustomizationData);
        Outline(maskTexture);
        maskTexture.CopyTo(paintMap);

        RenderTexture.ReleaseTemporary(maskTexture);

        return paintMap;
    }
}
