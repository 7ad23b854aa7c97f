/*
 * Keeps the alternative meshes of one car part as child objects of a transform and activates
 * exactly one variant at a time. Init records which variants exist and either loads each prefab
 * from Resources at once or leaves a null slot to load on first use. SetVariant hides every child
 * and then tries the requested variant, S, R and the first listed variant in turn. Each loaded
 * instance is registered with CarBodyComponents, as wheels or as general components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;
using JetBrains.Annotations;
using Object = UnityEngine.Object;

[Serializable]
public class CustomizablePart
{
    [SerializeField] private Transform transform;
    [SerializeField] private CarPart part;
    [SerializeField] private CustomizationVariant[] variants;

    private string path;
    private CarBodyComponents carBodyComponents;
    private Dictionary<int, GameObject> variantRoots;

    public CarPart Part => part;

    public CustomizationVariant CurrentVariant { get; private set; }

    public IEnumerable<CustomizationVariant> Variants => variants;

    public void Init(CarBodyComponents carBodyComponents, string path, bool lazyLoading)
    {
        this.carBodyComponents = carBodyComponents;
        this.path = path;
        // Keys are the variant cast to int. A null value means the variant is not loaded yet.
        variantRoots = new Dictionary<int, GameObject>(variants.Length);
        foreach (var variant in variants)
        {
            var variantRoot = lazyLoading ? null : LoadVariant(variant);
            variantRoots.Add((int) variant, variantRoot);
        }
        // S is applied right after Init, which may trigger a lazy load.
        SetVariant(CustomizationVariant.S);
    }

    public bool ContainsVariant(CustomizationVariant variant)
    {
        return variants.Contains(variant);
    }

    public void SetVariant([CanBeNull] CustomizationVariant? variant)
    {
        // Every child is hidden first, so if all attempts below fail, no variant is visible.
        foreach (Transform root in transform)
        {
            root.gameObject.SetActive(false);
        }

        if (variant != null)
        {
            if (TrySetVariant(variant.Value))
            {
                return;
            }
        }

        if (TrySetVariant(CustomizationVariant.S))
        {
            return;
        }

        if (TrySetVariant(CustomizationVariant.R))
        {
            return;
        }

        if (variants.Length > 0 && TrySetVariant(variants[0]))
        {
            return;
        }

        Log.Error("CustomizablePart. Can't find any customization variant");
    }

    private bool TrySetVariant(CustomizationVariant variant)
    {
        var key = (int) variant;
        // Returns false for variants this part does not list. A null slot is loaded now, but a
        // failed load stores null again, so a later call retries it.
        if (!variantRoots.TryGetValue(key, out GameObject variantRoot))
        {
            return false;
        }
        if (variantRoot == null)
        {
            variantRoot = LoadVariant(variant);
            variantRoots[key] = variantRoot;
        }

        if (variantRoot != null)
        {
            variantRoot.SetActive(true);
            CurrentVariant = variant;
        }

        return variantRoot != null;
    }

    private GameObject LoadVariant(CustomizationVariant variant)
    {
        // For example, path "Cars/" with a transform named "doors" and variant R loads
        // "Cars/doors_r".
        var assetName = $"{path}{transform.name}_{variant.ToString().ToLower()}";
        var partPrefab = Resources.Load<GameObject>(assetName);
        if (partPrefab == null)
        {
            Log.ErrorFormat("CustomizablePart. Asset {0} not found!", assetName);
            return null;
        }
        var go = Object.Instantiate(partPrefab, transform);
        go.name = partPrefab.name;
        // Wheel parts register the part transform with CarBodyComponents. Other parts register the
        // new instance.
        if (Part == CarPart.FRONT_WHEELS)
        {
            carBodyComponents.AddFrontWheels(transform);
        }
        else if (Part == CarPart.REAR_WHEELS)
        {
            carBodyComponents.AddRearWheels(transform);
        }
        else
        {
            carBodyComponents.AddComponents(go);
        }
        return go;
    }
}
