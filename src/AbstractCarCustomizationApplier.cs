/*
 * Applies a car's saved customization data to its loaded geometry: part variants, stock and custom
 * paint with a generated paint map, window tint, rims and tyre profile, and underglow. ApplyAll
 * runs these steps in a fixed order. ApplyCustomParts runs first because it rebuilds
 * OriginalToCopiedMaterials, the per-instance material copies that the later steps edit and look
 * up by original material. The renderers are pointed at these copies, so edits never touch the
 * shared assets. Subclasses supply only DrawPaintMapTexture. This class provides the texture
 * helpers that a subclass uses to build the paint map.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public abstract class AbstractCarCustomizationApplier : MonoBehaviour
{
    /// <summary>
    /// Injected by DependencyInjector.Inject in Awake, so these fields are null until Awake has
    /// run.
    /// </summary>
    [Inject] protected MemoryCleaner MemoryCleaner;
    [Inject] protected DecalMapBuilder DecalMapBuilder;
    [Inject] protected CarAssetManager CarAssetManager;
    [Inject] protected PaintMapBuilder PaintMapBuilder;
    [Inject] private EnvironmentManager environmentManager;
    [Inject] private GPUQualitySettings gpuQualitySettings;
    [Inject] private CustomizationManager customizationManager;

    protected CarGeometry Geometry;
    protected AbstractGarageEnvironment AbstractGarageEnvironment;

    private Color rimsColor;
    private Material outlineMaterial;

    /// <summary>
    /// Maps each original shared material on the car body to this instance's private copy.
    /// Renderers that share an original also share one copy. Most getters and Apply methods index
    /// this dictionary directly, so they require ApplyCustomParts to have run, and a missing key
    /// throws KeyNotFoundException.
    /// </summary>
    protected readonly Dictionary<Material, Material> OriginalToCopiedMaterials = new Dictionary<Material, Material>(0);

    protected virtual void Awake()
    {
        // Injection must come before the lines below, which use environmentManager and
        // CarAssetManager.
        DependencyInjector.Inject(this);
        Geometry = gameObject.GetComponent<CarGeometry>();
        AbstractGarageEnvironment = environmentManager.GetAbstractGarageEnvironment();
        // Created once and reused by every Outline call for this instance.
        outlineMaterial = CarAssetManager.CreateMaterial("PaintMap/OutlinePaintMap");
    }

    public void ApplyAll(CarCustomizationData carCustomizationData)
    {
        // Must run before the paint, tint and rim steps, because it swaps part meshes and rebuilds
        // the material copies those steps write into.
        ApplyCustomParts(carCustomizationData);
        Geometry.InitWheelCurrentVariants();

        ApplyPaintWithDecals(carCustomizationData);
        ApplyTint(carCustomizationData);
        ApplyRims(carCustomizationData);
        ApplyUnderglow(carCustomizationData);
    }

    private void ApplyCustomParts(CarCustomizationData carCustomizationData)
    {
        // The car-wide variant is resolved first and used as the default for every part. It is the
        // installed ALL variant if there is one, otherwise the first variant listed for ALL,
        // otherwise S.
        var customParts = carCustomizationData.CarCustomizations.CustomParts;

        var carPartVariant = carCustomizationData.GetInstalledCarPartVariant(CarPart.ALL);

        if (carPartVariant == null)
        {
            carPartVariant = customParts.ContainsKey(CarPart.ALL) && !customParts[CarPart.ALL].IsEmpty()
                ? customParts[CarPart.ALL][0]
                : CustomizationVariant.S;
        }

        // Visits each CarPart from DOORS up to, but not including, CarPartCount. A part-specific
        // installed variant overrides the car-wide one only if that part's variant list contains
        // it.
        for (var carPart = CarPart.DOORS; (int) carPart < CarCustomizationData.CarPartCount; carPart++)
        {
            var variant = carPartVariant;
            var installedCarPartVariant = carCustomizationData.GetInstalledCarPartVariant(carPart);
            if (installedCarPartVariant != null && customParts.ContainsKey(carPart) && customParts[carPart].Contains(installedCarPartVariant.Value))
            {
                variant = installedCarPartVariant;
            }

            var customizablePart = Geometry.GetPart(carPart);
            // A null variant always reaches SetVariant, which then falls back through its own
            // default chain. A non-null variant is applied only when it differs from the current
            // one.
            if (customizablePart != null && (customizablePart.CurrentVariant != variant.GetValueOrDefault() || variant == null))
            {
                customizablePart.SetVariant(variant);
            }
        }

        // Decal entries and material copies are rebuilt after the variant swap, so they reflect
        // the renderers of the newly active meshes.
        DecalMapBuilder.InitDecalDisplayEntries(Geometry.MeshRenderers);
        CreateMaterialCopies();
    }

    public void ApplyPaintWithDecals(CarCustomizationData carCustomizationData)
    {
        ApplyAllPaintMaterials(carCustomizationData);
        var paintMap = DrawPaintMapTexture(carCustomizationData);
        // The paint map is written into every copied material that exposes _PaintMap.
        UpdateMaterialParameters(OriginalToCopiedMaterials.Values, paintMap);
    }

    protected abstract Texture DrawPaintMapTexture(CarCustomizationData carCustomizationData);

    /// <summary>
    /// Later writes overwrite earlier ones on the same copy. Stock materials go first, then the ALL
    /// colour on each part, then each part's own entry, so a part-specific colour wins over the
    /// car-wide one.
    /// </summary>
    protected void ApplyAllPaintMaterials(CarCustomizationData customizationData)
    {
        if (Geometry.StockPaintMaterials != null && !Geometry.StockPaintMaterials.IsEmpty())
        {
            if (customizationData.CarCustomizations.StockPaintVariants == null)
            {
                ApplyStockMaterials(CustomizationVariant.S);
            }
            else
            {
                // The requested stock paint variant is used only if the car lists it; otherwise
                // the first listed stock variant is used.
                var stockPaintVariant = customizationData.StockPaintVariant != null
                                        && customizationData.CarCustomizations.StockPaintVariants.Contains((CustomizationVariant) customizationData.StockPaintVariant)
                    ? (CustomizationVariant) customizationData.StockPaintVariant
                    : customizationData.CarCustomizations.StockPaintVariants[0];

                ApplyStockMaterials(stockPaintVariant);
            }
        }

        if (customizationData.Parts.ContainsKey(CarPart.ALL))
        {
            if (customizationData.Parts[CarPart.ALL].Color != null)
            {
                // Applies the ALL entry to CarPart values 0 through 8, cast from int, before the
                // individual part entries.
                for (int i = 0, count = 9; i < count; i++)
                {
                    ApplyPaintMaterial((CarPart) i, customizationData.Parts[CarPart.ALL]);
                }
            }
        }

        foreach (var kvp in customizationData.Parts)
        {
            if (kvp.Key != CarPart.ALL)
            {
                ApplyPaintMaterial(kvp.Key, kvp.Value);
            }
        }
    }


    /// <summary>
    /// Looks up stock materials by lowercase variant name. For example, variant R on an original
    /// named "body" looks for "r_body" and falls back to the material named "r". If "r" itself is
    /// missing, the lookups use S instead.
    /// </summary>
    public void ApplyStockMaterials(CustomizationVariant stockPaintVariant)
    {
        var stockPaintMaterial = FindPaintStockMaterial(stockPaintVariant);
        if (stockPaintMaterial == null)
        {
            stockPaintVariant = CustomizationVariant.S;
            stockPaintMaterial = FindPaintStockMaterial(stockPaintVariant);
        }

        foreach (var kvp in OriginalToCopiedMaterials)
        {
            // Part materials without a variant-specific stock material take the base stock paint.
            // Other materials, except the window, fall back to their own original, which resets
            // the copy.
            if (Geometry.ContainsPartMaterial(kvp.Key))
            {
                kvp.Value.CopyPropertiesFromMaterial(FindStockMaterial(stockPaintVariant, kvp.Key.name, stockPaintMaterial));
            }
            else if (kvp.Key != Geometry.WindowMaterial)
            {
                kvp.Value.CopyPropertiesFromMaterial(FindStockMaterial(stockPaintVariant, kvp.Key.name, kvp.Key));
            }
        }
    }

    private Material FindPaintStockMaterial(CustomizationVariant variant)
    {
        return Geometry.StockPaintMaterials.FirstOrDefault(m =>
            m.name == variant.ToString().ToLower());
    }

    private Material FindStockMaterial(CustomizationVariant variant, string originalName, Material replacementMaterial)
    {
        return Geometry.StockPaintMaterials.FirstOrDefault(m =>
            m.name == variant.ToString().ToLower() + "_" + originalName) ?? replacementMaterial;
    }

    /// <summary>
    /// Does nothing if the part has no material or no copy. The copy receives the properties of a
    /// freshly created material for the finish type and colour.
    /// </summary>
    private void ApplyPaintMaterial(CarPart part, CarCustomizationData.CarPartInfo paintInfo)
    {
        var partMaterial = Geometry.GetPartMaterial(part);
        if (partMaterial == null)
        {
            return;
        }
        var copyMaterial = OriginalToCopiedMaterials[partMaterial];
        if (copyMaterial == null)
        {
            return;
        }

        if (paintInfo != null)
        {
            if (paintInfo.Color != null)
            {
                copyMaterial.CopyPropertiesFromMaterial(
                    CarAssetManager.CreateMaterial(paintInfo.FinishType, paintInfo.Color.Value));
            }
        }

        // For parts other than MAIN, the static decal is cleared unless the part variant is S.
        if (part != CarPart.MAIN)
        {
            if (paintInfo.CarPartVariant != CustomizationVariant.S || paintInfo.CarPartVariant == null)
            {
                copyMaterial.SetTexture("_StaticDecalMap", null);
                copyMaterial.SetColor("_StaticDecalColor", Color.clear);
            }
        }            
    }

    /// <summary>
    /// Clears colour only, not depth, to transparent black, then unbinds the target so later
    /// rendering is not redirected into it.
    /// </summary>
    protected void Clear(RenderTexture renderTexture)
    {
        RenderTexture.active = renderTexture;
        GL.Clear(false, true, new Color(0, 0, 0, 0));
        RenderTexture.active = null;
    }

    private void CreateMaterialCopies()
    {
        // Copies are rebuilt from scratch on each call. TryGetValue leaves copiedMaterial null for
        // unseen originals, so each distinct original is copied exactly once.
        OriginalToCopiedMaterials.Clear();
        foreach (var meshRendererCache in Geometry.MeshRenderers)
        {
            OriginalToCopiedMaterials.TryGetValue(meshRendererCache.SharedMaterial, out var copiedMaterial);
            if (copiedMaterial == null)
            {
                copiedMaterial = new Material(meshRendererCache.SharedMaterial);
                OriginalToCopiedMaterials.Add(meshRendererCache.SharedMaterial, copiedMaterial);
            }
            meshRendererCache.MeshRenderer.sharedMaterial = copiedMaterial;
        }
    }

    /// <summary>
    /// _PaintMap is written even when paintMap is null, which clears it. _Color is written only
    /// when a colour is passed.
    /// </summary>
    protected void UpdateMaterialParameters(IEnumerable<Material> materials, Texture paintMap, Color? color = null)
    {
        foreach (var material in materials)
        {
            if (material.HasProperty("_PaintMap"))
            {
                material.SetTexture("_PaintMap", paintMap);
            }

            if (material.HasProperty("_Color") && color.HasValue)
            {
                material.SetColor("_Color", color.Value);
            }
        }
    }

    /// <summary>
    /// Detaches the paint map from every copy, for example before the paint texture is destroyed.
    /// </summary>
    protected void ClearMaterialParameters()
    {
        foreach (var material in OriginalToCopiedMaterials.Values)
        {
            if (material.HasProperty("_PaintMap"))
            {
                material.SetTexture("_PaintMap", null);
            }
        }
    }

    public Color GetTintColor()
    {
        // Reads the window copy, so the result reflects any applied tint.
        return OriginalToCopiedMaterials[Geometry.WindowMaterial].color;
    }

    public Color GetMainPaintColor()
    {
        var mainMaterial = OriginalToCopiedMaterials[Geometry.GetPartMaterial(CarPart.MAIN)];
        return CarPaintMaterialLibrary.GetOriginalColor(mainMaterial);
    }

    public Color GetRimsColor()
    {
        return rimsColor;
    }

    /// <summary>
    /// Without underglow data, the environment's light probes are restored and any underglow object
    /// is removed. With data, the integer colour drives both the light probes and the underglow
    /// object, which is added only if absent.
    /// </summary>
    public void ApplyUnderglow(CarCustomizationData data)
    {
        if (data.Underglow == null)
        {
            if (AbstractGarageEnvironment != null)
            {
                AbstractGarageEnvironment.RestoreOriginalLightprobes();
            }
            if (Geometry.HasUnderglow)
            {
                Geometry.RemoveUnderglow();
            }
        }
        else
        {
            var color = data.Underglow.Color.IntToColor();
            if (AbstractGarageEnvironment != null)
            {
                AbstractGarageEnvironment.ApplyUnderglowLightprobes(color);
            }
            if (!Geometry.HasUnderglow)
            {
                Geometry.AddUnderglow();
            }
            Geometry.Underglow.SetColor(color);
        }
    }

    public void ApplyTint(CarCustomizationData data)
    {
        if (!Geometry.HasWindows)
        {
            return;
        }

        var windowMaterial = OriginalToCopiedMaterials[Geometry.WindowMaterial];

        // Without tint data, the copy is reset to the original window colour. With a tint, only
        // RGB changes, and the original alpha is kept so transparency stays the same.
        if (data.Tint == null)
        {
            windowMaterial.color = Geometry.WindowMaterial.color;
        }
        else
        {
            var tintColor = data.Tint.Color.IntToColor();
            tintColor.a = Geometry.WindowMaterial.color.a;
            windowMaterial.color = tintColor;
        }
        // Passing a null paint map clears _PaintMap on the window copy.
        UpdateMaterialParameters(new[] {windowMaterial}, null);
    }

    public void ApplyRims(CarCustomizationData carCustomizationData)
    {
        var rimsAsset = carCustomizationData.GetRimsAsset();
        // A custom rim prefab is loaded only for a rims asset with a positive Id. The race rim
        // prefab is loaded only if some wheel locator name contains "_rc".
        var rimsPrefab = rimsAsset == null || rimsAsset.Id <= 0
            ? null
            : CarAssetManager.LoadRimPrefab(customizationManager.GetRimsAssetName(rimsAsset));
        var rcRimsPrefab = Geometry.Wheels.Any(w => w.Locator.name.Contains("_rc"))
            ? CarAssetManager.LoadRimPrefab("race")
            : null;

        Dictionary<Material, Material> originalToCopied = new Dictionary<Material, Material>();

        if (rimsPrefab != null)
        {
            originalToCopied = CopyMaterials(rimsPrefab);
        }

        if (rcRimsPrefab != null)
        {
            // When no custom rim is set, the race prefab's materials form the base mapping. The
            // stock rim materials of the first race wheel are then merged in, and keys already
            // present keep their existing copies.
            if (originalToCopied.Count == 0)
            {
                originalToCopied = CopyMaterials(rcRimsPrefab);
            }
            var dict = CopyMaterials(Geometry.Wheels.First(w => w.Locator.name.Contains("_rc")).StockRimParent.gameObject);
            originalToCopied = originalToCopied.Concat(dict.Where(kvp => !originalToCopied.ContainsKey(kvp.Key))).ToDictionary(x => x.Key, x => x.Value);
        }

        foreach (var cgWheel in Geometry.Wheels)
        {
            if (cgWheel.HasCustomizableRim)
            {
                // Destroy is deferred to the end of the frame, so old rim instances stay in the
                // hierarchy until then. The stock rim is reactivated before any new rim is chosen.
                foreach (Transform child in cgWheel.RimParent)
                {
                    Object.Destroy(child.gameObject);
                }
                cgWheel.StockRimParent.gameObject.SetActive(true);
            }
            var defaultRims = carCustomizationData.Rims == null;
            // remove is true when there is no rims data or no colour is set. Race wheels then get
            // their stock material back instead of the copies.
            var remove = defaultRims || !carCustomizationData.Rims.__isset.color;
            if (rimsPrefab != null && cgWheel.HasCustomizableRim)
            {
                InstantiateRim(rimsPrefab, cgWheel, originalToCopied, false, remove);
            }
            else if (rcRimsPrefab != null && cgWheel.IsRaceWheel)
            {
                InstantiateRim(rcRimsPrefab, cgWheel, originalToCopied, defaultRims, remove);
            }
        }

        // Sets the rim colour on every copy, or only clears _PaintMap when no colour is set. The
        // cached rimsColor comes from the first entry the dictionary enumerates.
        if (originalToCopied.Count > 0)
        {
            Color? rimColor = null;
            if (carCustomizationData.Rims != null && carCustomizationData.Rims.__isset.color)
            {
                rimColor = carCustomizationData.Rims.Color.IntToColor();
            }
            UpdateMaterialParameters(originalToCopied.Values, null, rimColor);
            rimsColor = originalToCopied.First().Value.color;
        }

        ApplyTyreProfile(carCustomizationData);
    }

    /// <summary>
    /// Materials whose names contain "_Lab" or "aniso" are left out, so renderers using them keep
    /// the original shared material when ApplyMaterials runs.
    /// </summary>
    private Dictionary<Material, Material> CopyMaterials(GameObject rimsPrefab)
    {
        var meshRenderers = rimsPrefab.GetComponentsInChildren<MeshRenderer>();
        var materials = new List<Material>();
        for (int i = 0; i < meshRenderers.Length; i++)
        {
            var material = meshRenderers[i].sharedMaterial;
            if (!material.name.Contains("_Lab") && !material.name.Contains("aniso"))
            {
                materials.Add(material);
            }

        }

        var originalToCopiedMaterials = new Dictionary<Material, Material>();
        for (int j = 0; j < materials.Count; j++)
        {
            originalToCopiedMaterials.Add(materials[j], new Material(materials[j]));
        }

        return originalToCopiedMaterials;
    }

    private void InstantiateRim(GameObject prefab, Wheel w, Dictionary<Material, Material> originalToCopied, bool defaultRims, bool remove = false)
    {
        if (w.Support != null)
        {
            // The support object is hidden when default rims are in use.
            w.Support.gameObject.SetActive(!defaultRims);
        }
        // The stock rim stays visible only on race wheels. On those wheels it is either reset to
        // its stock material, which goes on the first renderer found, or recoloured with the
        // copies.
        w.StockRimParent.gameObject.SetActive(w.IsRaceWheel);
        if (w.IsRaceWheel)
        {
            if (remove)
            {
                w.StockRimParent.gameObject.GetComponentsInChildren<MeshRenderer>()[0].sharedMaterial = w.StockMaterial;
            }
            else
            {
                ApplyMaterials(originalToCopied, w.StockRimParent.gameObject);
            }
        }
        // The new rim is instantiated under RimParent and gets the copied materials wherever the
        // mapping has an entry.
        ApplyMaterials(originalToCopied, prefab.Instantiate(w.RimParent));
    }

    private static void ApplyMaterials(Dictionary<Material, Material> originalToCopied, GameObject rim)
    {
        var meshRenderers = rim.GetComponentsInChildren<MeshRenderer>();
        foreach (var meshRenderer in meshRenderers)
        {
            // Renderers whose material is not in the mapping are left unchanged.
            if (originalToCopied.TryGetValue(meshRenderer.sharedMaterial, out var material))
            {
                meshRenderer.sharedMaterial = material;
            }
        }
    }

    public void ApplyTyreProfile(CarCustomizationData data)
    {
        // The front-left wheel stands in for all wheels. If it has no low-profile locator, nothing
        // is changed.
        if (Geometry.WheelFrontLeft.LowProfileLocator == null)
        {
            return;
        }

        var isLowProfileInstalled = Geometry.WheelFrontLeft.IsLowProfileInstalled;
        // Profiles are swapped only on a change, so a repeated call with the same data does
        // nothing.
        if (data.Rims != null && data.Rims.LowProfile && !isLowProfileInstalled)
        {
            foreach (var wheel in Geometry.Wheels)
            {
                wheel.InstallLowProfile();
            }
        }
        if (data.Rims == null || !data.Rims.LowProfile)
        {
            if (isLowProfileInstalled)
            {
                foreach (var wheel in Geometry.Wheels)
                {
                    wheel.InstallDefaultProfile();
                }
            }
        }
    }

    protected Texture2D CreateTexture2D()
    {
        // The texture is a square of PaintMapSize per side, ARGB32, with no mipmaps.
        var paintMap = new Texture2D(gpuQualitySettings.PaintMapSize, gpuQualitySettings.PaintMapSize, TextureFormat.ARGB32, false);
        paintMap.anisoLevel = 9;
        return paintMap;
    }

    /// <summary>
    /// Taking the texture by ref lets this nulls the caller's field, so a second call returns
    /// early.
    /// </summary>
    protected void DestroyTexture2D(ref Texture2D texture)
    {
        if (texture == null)
        {
            return;
        }
        Destroy(texture);
        texture = null;
    }

    protected RenderTexture GetTemporaryRenderTexture()
    {
        // The temporary texture has the same size and format as the paint map and no depth buffer.
        // Callers must release it with RenderTexture.ReleaseTemporary.
        return RenderTexture.GetTemporary(gpuQualitySettings.PaintMapSize, gpuQualitySettings.PaintMapSize, 0, RenderTextureFormat.ARGB32);
    }

    protected void Outline(RenderTexture paintMap)
    {
        // The outline pass cannot read and write the same texture, so it renders into a temporary
        // texture and copies the result back. DiscardContents marks the previous contents as
        // unneeded before each overwrite.
        var tempTexture = GetTemporaryRenderTexture();
        tempTexture.DiscardContents();
        Graphics.Blit(paintMap, tempTexture, outlineMaterial);
        paintMap.DiscardContents();
        Graphics.Blit(tempTexture, paintMap);
        RenderTexture.ReleaseTemporary(tempTexture);
    }
}
