using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Applies customization edits live on the car in the customization scene. It works on the
/// material copies the car's renderers show, and keeps its own paint map as a render texture so a
/// decal being edited is redrawn over a cached map of the layers beneath it.
/// </summary>
public class CarCustomizationApplierEditable : AbstractCarCustomizationApplier
{
    private RenderTexture paintMap;
    private Texture2D cachedLayers;
    private DecalView cachedSide;
    private int cachedIndex;
    private bool decalEditing;

    protected override void Awake()
    {
        base.Awake();
        paintMap = GetTemporaryRenderTexture();
    }

    private void OnDestroy()
    {
        ReleaseCache();
        RenderTexture.ReleaseTemporary(paintMap);
    }

    public ProjectionPlane GetProjectionPlane(DecalView side)
    {
        return Geometry.GetComponentsInChildren<ProjectionPlane>(true).FirstOrDefault(p => p.name == side.ToString());
    }

    public void BeginDecalEdit()
    {
        decalEditing = true;
    }

    /// <summary>
    /// The cached layers belong to one edit, so they are dropped when it ends.
    /// </summary>
    public void EndDecalEdit()
    {
        decalEditing = false;
        ReleaseCache();
    }

    public void BeginCustomPaint(CarCustomizationData data)
    {
        UseCurrentMaterials();
        ApplyAllPaintMaterials(data);
    }

    public void EndCustomPaint()
    {
        UseCurrentMaterials();
        UpdateMaterialParameters(OriginalToCopiedMaterials.Values, paintMap);
    }

    public void ApplyCustomPaint(CarPart part, CarCustomizationData data)
    {
        UseCurrentMaterials();
        ApplyAllPaintMaterials(data);
    }

    public void ApplyAllDecals(CarCustomizationData data)
    {
        ReleaseCache();
        UseCurrentMaterials();
        ApplyPaintWithDecals(data);
    }

    /// <summary>
    /// Draws the paint map with every layer but those of the side from index on, which are the
    /// ones an edit redraws.
    /// </summary>
    public void CacheDecalLayers(CarCustomizationData data, DecalView side, int index)
    {
        ReleaseCache();
        var below = data.Clone();
        var layers = below.Decals[(int) side].Layers;
        layers.RemoveRange(index, layers.Count - index);
        DrawPaintMapTexture(below);
        cachedLayers = CreateTexture2D();
        paintMap.CopyTo(cachedLayers);
        cachedSide = side;
        cachedIndex = index;
    }

    /// <summary>
    /// While a decal is edited only the layers of its side from index on are drawn over the cached
    /// map; otherwise the whole map is drawn again.
    /// </summary>
    public void ApplyDecalLayer(CarCustomizationData data, DecalView side, int index)
    {
        if (!decalEditing)
        {
            ApplyAllDecals(data);
            return;
        }
        if (cachedLayers == null || cachedSide != side || cachedIndex != index)
        {
            CacheDecalLayers(data, side, index);
        }
        var above = data.Clone();
        for (int i = 0; i < above.Decals.Length; i++)
        {
            if (i != (int) side)
            {
                above.Decals[i].Layers.Clear();
            }
        }
        above.Decals[(int) side].Layers.RemoveRange(0, index);
        Graphics.Blit(cachedLayers, paintMap);
        DecalMapBuilder.DrawDecals(paintMap, above);
        Outline(paintMap);
        UseCurrentMaterials();
        UpdateMaterialParameters(OriginalToCopiedMaterials.Values, paintMap);
    }

    /// <summary>
    /// Render textures lose their content when the app is suspended or the screen changes, so the
    /// map is made again and everything applied anew.
    /// </summary>
    public void RestoreRenderTextureAndApplyAll(CarCustomizationData data)
    {
        ReleaseCache();
        RenderTexture.ReleaseTemporary(paintMap);
        paintMap = GetTemporaryRenderTexture();
        ApplyAll(data);
    }

    protected override Texture DrawPaintMapTexture(CarCustomizationData carCustomizationData)
    {
        Clear(paintMap);
        PaintMapBuilder.DrawPaintMap(paintMap, Geometry.MeshRenderers);
        DecalMapBuilder.DrawDecals(paintMap, carCustomizationData);
        Outline(paintMap);
        return paintMap;
    }

    /// <summary>
    /// The car's own applier made the material copies its renderers show; edits go to those.
    /// </summary>
    private void UseCurrentMaterials()
    {
        OriginalToCopiedMaterials.Clear();
        foreach (var meshRendererCache in Geometry.MeshRenderers)
        {
            OriginalToCopiedMaterials[meshRendererCache.SharedMaterial] = meshRendererCache.MeshRenderer.sharedMaterial;
        }
    }

    private void ReleaseCache()
    {
        DestroyTexture2D(ref cachedLayers);
    }
}
