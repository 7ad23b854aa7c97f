/*
 * Converts a car's customization between its network form and an editable in-memory form that
 * holds per-part paint and variant choices, rims, tint, underglow and decal layers. The
 * constructor reads the network object, ToThrift writes one back, and Clone produces an
 * independent copy that can be edited on its own. Only the stock paint variant, the parts and the
 * rims travel in both directions; tint, underglow and decals are kept in this object alone.
 * Lookups return null for parts that have no entry, and Paint creates an entry when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using ThriftCarPartInfo = EVTELIX.Network.Thrift.Model.CarPartInfo;

// Editable copy of a car's customization with the stock car's options; decals per DecalView side.
public class CarCustomizationData
{
    // Per-part entries are every CarPart before ALL.
    public const int CarPartCount = (int) CarPart.ALL;

    /// <summary>
    /// Every field is nullable, so an unset value stays distinct from a default one and is left out
    /// when converted back.
    /// </summary>
    public class CarPartInfo
    {
        public Color? Color;
        public PaintFinishType? FinishType;
        public CustomizationVariant? CarPartVariant;

        public CarPartInfo()
        {
        }

        public CarPartInfo(ThriftCarPartInfo info)
        {
            // Only fields flagged in __isset are read; the rest stay null.
            if (info.__isset.color) Color = info.Color.IntToColor();
            if (info.__isset.finishType) FinishType = info.FinishType;
            if (info.__isset.carPartVariant) CarPartVariant = info.CarPartVariant;
        }

        // Only the values that are set go to the network form.
        public ThriftCarPartInfo Info
        {
            get
            {
                var info = new ThriftCarPartInfo();
                if (Color != null) info.Color = Color.Value.ColorToInt();
                if (FinishType != null) info.FinishType = FinishType.Value;
                if (CarPartVariant != null) info.CarPartVariant = CarPartVariant.Value;
                return info;
            }
        }

        public CarPartInfo Copy()
        {
            // Color and the two enums are value types, so the copy shares no state with this
            // instance.
            return new CarPartInfo {Color = Color, FinishType = FinishType, CarPartVariant = CarPartVariant};
        }
    }

    public class DecalInfo
    {
        public List<DecalLayer> Layers = new List<DecalLayer>();
    }

    public Customizations CarCustomizations { get; private set; }

    public CustomizationVariant? StockPaintVariant;
    public Dictionary<CarPart, CarPartInfo> Parts;
    public Rims Rims;
    public CustomizationColor Tint;
    public Underglow Underglow;
    public DecalInfo[] Decals;

    private CarCustomizationData()
    {
    }

    public CarCustomizationData(Customization customization, Customizations customizations)
    {
        CarCustomizations = customizations;
        Parts = new Dictionary<CarPart, CarPartInfo>();
        // One empty decal entry per DecalView value, created even when customization is null.
        Decals = Enum.GetValues(typeof(DecalView)).Cast<DecalView>().Select(v => new DecalInfo()).ToArray();
        // A null customization leaves the stock variant and rims unset and Parts empty.
        if (customization == null)
        {
            return;
        }
        if (customization.__isset.stockPaintVariant)
        {
            StockPaintVariant = customization.StockPaintVariant;
        }
        if (customization.Parts != null)
        {
            foreach (var part in customization.Parts)
            {
                // Each entry keeps only the fields set on its network part.
                Parts[part.Key] = new CarPartInfo(part.Value);
            }
        }
        if (customization.Rims != null)
        {
            Rims = customization.Rims.Clone();
        }
    }

    // A deep copy; only the stock options are shared.
    public CarCustomizationData Clone()
    {
        return new CarCustomizationData
        {
            CarCustomizations = CarCustomizations,
            StockPaintVariant = StockPaintVariant,
            Parts = Parts.ToDictionary(p => p.Key, p => p.Value.Copy()),
            Rims = Rims == null ? null : Rims.Clone(),
            Tint = Tint == null ? null : Tint.Clone(),
            Underglow = Underglow == null ? null : Underglow.Clone(),
            Decals = Decals.Select(d => new DecalInfo {Layers = d.Layers.Select(l => l.Clone()).ToList()}).ToArray()
        };
    }

    public Customization ToThrift()
    {
        var customization = new Customization();
        if (StockPaintVariant != null)
        {
            customization.StockPaintVariant = StockPaintVariant.Value;
        }
        // An empty Parts dictionary leaves the network Parts field unset instead of sending an
        // empty map.
        if (Parts.Count > 0)
        {
            customization.Parts = Parts.ToDictionary(p => p.Key, p => p.Value.Info);
        }
        if (Rims != null)
        {
            customization.Rims = Rims.Clone();
        }
        return customization;
    }

    public CustomizationVariant? GetInstalledCarPartVariant(CarPart part)
    {
        CarPartInfo info;
        // Null both for a part with no entry and for an entry that has no variant.
        return Parts.TryGetValue(part, out info) ? info.CarPartVariant : null;
    }

    public CarPartInfo GetCustomPaintInfo(CarPart part)
    {
        CarPartInfo info;
        return Parts.TryGetValue(part, out info) ? info : null;
    }

    public void Paint(CarPart part, PaintFinishType finishType, Color color)
    {
        CarPartInfo info;
        // Painting a part with no entry creates one; an existing variant on that part is kept
        // untouched.
        if (!Parts.TryGetValue(part, out info))
        {
            info = new CarPartInfo();
            Parts[part] = info;
        }
        info.Color = color;
        info.FinishType = finishType;
    }

    public CustomizationAsset GetRimsAsset()
    {
        // Null when no rims are chosen, when the rims id is unset, or when the stock options list
        // no rims; otherwise Find looks the asset up by its id.
        if (Rims == null || !Rims.__isset.rimsId || CarCustomizations.Rims == null)
        {
            return null;
        }
        return CarCustomizations.Rims.Find(a => a.Id == Rims.RimsId);
    }
}
