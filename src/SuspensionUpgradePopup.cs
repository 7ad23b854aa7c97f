/*
 * Shows the upgrade choices for one suspension category. Init tints the header, shows one star per
 * active level and spawns a tile for each upgrade item the suspension manager returns. Selecting a
 * tile shows its install price; the tile's upgrade button checks funds, installs the upgrade
 * through the car upgrades manager and raises OnUpgradeInstalled with the category. The market
 * button opens the inventory filtered to suspension blueprints and rebuilds the tiles when the
 * inventory closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SuspensionUpgradePopup : MonoBehaviour
{
	[SerializeField]
	private Image[] categoryImages;

	[SerializeField]
	private Image[] stars;

	[SerializeField]
	private Text categoryName;

	[SerializeField]
	private RectTransform tilesRoot;

	[SerializeField]
	private ToggleGroup toggleGroup;

	[SerializeField]
	[Header("Controls")]
	private Button marketBtn;

	[InjectAttribute]
	private EVTELIX.Settings settings;

	[InjectAttribute]
	private SuspensionManager suspensionManager;

	[InjectAttribute]
	private CarUpgradesManager carUpgradesManager;

	[InjectAttribute]
	private PriceManager priceManager;

	[InjectAttribute]
	private MarketManager inventoryManager;

	[InjectAttribute]
	private TickersManager tickersManager;

	[InjectAttribute]
	private UIManager uiManager;

	private SuspensionTuningType type;

	private SuspensionUpgradeTileSmall selectedTile;

	private List<SuspensionUpgradeTileSmall> spawnedTiles = new List<SuspensionUpgradeTileSmall>();

	/// <summary>
	/// Returns the first spawned tile's position, or the market button's when there are no tiles;
	/// the screen places tutorial stage 2 there.
	/// </summary>
	public Vector3 LastSpawnedTilePosition
	{
		get
		{
			if (spawnedTiles.Count > 0)
			{
				return spawnedTiles[0].transform.position;
			}
			return marketBtn.transform.position;
		}
	}

	public event Action<SuspensionTuningType> OnUpgradeInstalled;

	private void Awake()
	{
		marketBtn.onClick.AddListener(OnMarketButton);
	}

	public void Init(SuspensionTuningType type, Color categoryColor)
	{
		DependencyInjector.Inject(this);
		this.type = type;
		Image[] array = categoryImages;
		foreach (Image image in array)
		{
			image.color = categoryColor;
		}
		categoryName.text = ("Upgrade_SUSPENSION_" + type).Localize();
		SetStars(type);
		Spawn();
	}

	/// <summary>
	/// The first loop shows as many stars as the active level; the second hides the rest. With 3
	/// stars and level 2, two show and one is hidden.
	/// </summary>
	private void SetStars(SuspensionTuningType type)
	{
		int i;
		for (i = 0; i < stars.Length && i < suspensionManager.GetActiveLevelInt(type); i++)
		{
			stars[i].gameObject.SetActive(true);
		}
		for (; i < stars.Length; i++)
		{
			stars[i].gameObject.SetActive(false);
		}
	}

	private void Spawn()
	{
		List<InventoryItem> upgradeItems = suspensionManager.GetUpgradeItems(type);
		for (int i = 0; i < upgradeItems.Count; i++)
		{
			InventoryItem item = upgradeItems[i];
			SuspensionUpgradeTileSmall suspensionUpgradeTileSmall = InventoryItemTile.Spawn<SuspensionUpgradeTileSmall>(tilesRoot);
			// A tile named "Tile(Clone)" at index 1 becomes "Tile-1".
			suspensionUpgradeTileSmall.name = suspensionUpgradeTileSmall.name.Replace("(Clone)", "-" + i);
			suspensionUpgradeTileSmall.Init(item);
			suspensionUpgradeTileSmall.EnableUpgradeButton(OnUpgradeSelected);
			suspensionUpgradeTileSmall.Toggle.group = toggleGroup;
			suspensionUpgradeTileSmall.Toggle.onValueChanged.AddListener(delegate(bool val)
			{
				OnToggleSelected(val, suspensionUpgradeTileSmall);
			});
			spawnedTiles.Add(suspensionUpgradeTileSmall);
		}
		// Moves the market button to the end of its parent's children, after the new tiles.
		marketBtn.transform.SetSiblingIndex(marketBtn.transform.parent.childCount - 1);
	}

	private void OnToggleSelected(bool selected, SuspensionUpgradeTileSmall tile)
	{
		// Only a newly selected tile updates its price, looked up from the stock car's attributes
		// by category and the item's upgrade level; deselects and reselecting the same tile are
		// ignored.
		if (selected && selectedTile != tile)
		{
			selectedTile = tile;
			SuspensionTuningAttributes suspensionTuningAttributes = settings.Profile.PlayerCars.CurrentCar.StockCar.SuspensionTuningAttributes;
			SuspensionTuningAttribute suspensionTuningAttribute = suspensionTuningAttributes.Attributes[type][tile.Item.SuspensionTuningUpgrade.Level];
			tile.UpgradePrice.ShowSingleCurrency(suspensionTuningAttribute.InstallPrice);
		}
	}

	private void OnUpgradeSelected()
	{
		// Nothing happens until a tile with an item has been selected.
		if (!(selectedTile == null) && selectedTile.Item != null)
		{
			SuspensionTuningAttributes suspensionTuningAttributes = settings.Profile.PlayerCars.CurrentCar.StockCar.SuspensionTuningAttributes;
			SuspensionTuningAttribute attribute = suspensionTuningAttributes.Attributes[type][selectedTile.Item.SuspensionTuningUpgrade.Level];
			// The upgrade is attempted only if the fund check calls back, and the event is raised
			// only from the upgrade's success callback.
			priceManager.CheckFunds(attribute.InstallPrice, delegate
			{
				carUpgradesManager.UpgradeSuspension(selectedTile.Item, attribute.InstallPrice, delegate
				{
					this.OnUpgradeInstalled.Fire(type);
				}, null);
			});
		}
	}

	private void OnMarketButton()
	{
		// Keeps a copy of the current market filter before replacing it with a suspension-only
		// filter.
		MarketManager.InventoryBlueprintsFilter previousMarketFilter = new MarketManager.InventoryBlueprintsFilter();
		previousMarketFilter.Set(inventoryManager.FilterMarketBlueprints);
		inventoryManager.FilterMarketBlueprints.Clear();
		inventoryManager.FilterMarketBlueprints.SetSuspensionFilter(true);
		inventoryManager.GetMarketItems(delegate(List<InventoryItemModel> items)
		{
			bool flag = false;
			if (items != null)
			{
				flag = items.Any((InventoryItemModel i) => i.IsSuspensionUpgrade());
			}
			// If no returned market item is a suspension upgrade, a ticker message shows instead
			// of the inventory.
			if (!flag)
			{
				tickersManager.ShowMessage("labelThereIsNoItemInSection");
			}
			else
			{
				VMInventory vMInventory = uiManager.Open<VMInventory>();
				vMInventory.SetOpeningFromUpgrades();
				// When the inventory closes, the saved filter is restored and the tiles are
				// rebuilt to match the inventory.
				vMInventory.OnClosed += delegate
				{
					inventoryManager.FilterMarketBlueprints.Set(previousMarketFilter);
					Respawn();
				};
			}
		});
	}

	private void Respawn()
	{
		foreach (SuspensionUpgradeTileSmall spawnedTile in spawnedTiles)
		{
			// DestroyImmediate removes the old tiles at once, before Spawn adds the new ones and
			// moves the market button to the end.
			UnityEngine.Object.DestroyImmediate(spawnedTile.gameObject);
		}
		spawnedTiles.Clear();
		Spawn();
	}
}
