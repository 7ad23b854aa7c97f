/*
 * Base for inventory item tiles: Init injects dependencies and stores the item, and static
 * factories load a prefab named after the tile type from Resources, parent it under a root and
 * initialise it. Subclasses override Init, call the base first, then read the item's variant
 * fields. The static colour table is keyed by plus points or level and is shared by blueprint,
 * wild card, suspension and filter views.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using UnityEngine;

public class InventoryItemTile : MonoBehaviour
{
    [Inject] protected Settings settings;
    [Inject] protected SpriteManager SpriteManager;

    public EVTELIX.Network.Thrift.Model.InventoryItem Item { get; private set; }

    public virtual void Init(EVTELIX.Network.Thrift.Model.InventoryItem item)
    {
        DependencyInjector.Inject(this);
        Item = item;
    }

    /// <summary>
    /// Only keys 0 to 3 exist; any other index throws.
    /// </summary>
    public static readonly Dictionary<int, Color> BackgroundColor = new Dictionary<int, Color>()
    {
        {0, new Color32(108, 108, 108, 255)},
        {1, new Color32(25, 79, 117, 255)},
        {2, new Color32(154, 118, 1, 255)},
        {3, new Color32(40, 40, 40, 255)},
    };

    public static Tile Spawn<Tile>(RectTransform root) where Tile : InventoryItemTile
    {
        // The path uses the type's full name; for example, BlueprintSmall in the global namespace
        // loads "Inventory/Element-BlueprintSmall".
        Tile prefab = Resources.Load<Tile>("Inventory/" + "Element-" + typeof(Tile));
        Tile res = Instantiate<Tile>(prefab);
        res.gameObject.SetActive(true);
        // Passing false keeps the prefab's local layout instead of preserving its world position.
        res.transform.SetParent(root, false);
        return res;
    }

    public static InventoryItemTile Spawn(EVTELIX.Network.Thrift.Model.InventoryItem item, RectTransform root)
    {
        InventoryItemTile res = null;
        // The checks are not exclusive: if more than one variant is set, the last matching check
        // wins.
        if (item.__isset.upgradeBlueprint)
        {
            res = Spawn<BlueprintBig>(root);
        }

        if (item.__isset.wildCard)
        {
            res = Spawn<WildCardBig>(root);
        }

        if (item.__isset.upgradeBlueprintImprover)
        {
            res = Spawn<ImproverBig>(root);
        }

        // Returns null with no error when no supported variant is set.
        if (res != null)
            res.Init(item);

        return res;
    }

    public static InventoryItemTile SpawnSmall(EVTELIX.Network.Thrift.Model.InventoryItem item, RectTransform root)
    {
        InventoryItemTile res = null;
        if (item.__isset.upgradeBlueprint)
        {
            res = Spawn<BlueprintSmall>(root);
        }

        if (item.__isset.wildCard)
        {
            res = Spawn<WildCardSmall>(root);
        }

        if (item.__isset.upgradeBlueprintImprover)
        {
            res = Spawn<ImproverSmall>(root);
        }
        if (item.__isset.suspensionTuningUpgrade)
        {
            res = Spawn<SuspensionUpgradeTileSmall>(root);
        }

        // In debug builds an item with no matching tile type throws; in other builds the method
        // returns null.
        if (res == null && Debug.isDebugBuild)
        {
            throw new NotImplementedException("can't spawn an item for " + item);
        }

        if (res != null)
            res.Init(item);

        return res;
    }
}
