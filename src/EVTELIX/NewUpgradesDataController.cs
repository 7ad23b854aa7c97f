/*
 * Tracks which inventory items carrying an upgrade blueprint are new to the player. It keeps a set
 * of seen ids and a list of unseen entries that record car, category and unit, so new items can be
 * counted per group. Read restores saved seen ids that still exist in the inventory, then Update
 * adds every blueprint not yet seen. UnMarkBlueprint, WipeBlueprint and MarkBlueprintAsNew move
 * items between the two collections, and GetThriftData returns the seen ids for saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace EVTELIX
{	
	internal class BlueprintData
	{
		public Network.Thrift.Model.UpgradeCategory Category;
		public Network.Thrift.Model.UpgradeUnit Unit;
		public int InventoryItemId;
		public int CarId;
		
		public BlueprintData(Network.Thrift.Model.InventoryItem item)
		{
			// Update constructs this only after checking __isset.upgradeBlueprint.
			Network.Thrift.Model.UpgradeBlueprint blueprint = item.UpgradeBlueprint;
			Category = blueprint.Category;
			Unit = blueprint.Unit;
			InventoryItemId = item.Id;
			CarId = blueprint.CarId;
		}
		
		public bool Equals(Network.Thrift.Model.InventoryItem item)
		{
			return item.Id == InventoryItemId && item.__isset.upgradeBlueprint ;
		}
	}
	
	
	public class NewUpgradesDataController
	{		
		private List<BlueprintData> newBlueprints;
		private HashSet<int> oldBlueprints;
		
		public NewUpgradesDataController()
		{
			newBlueprints = new List<BlueprintData>();
			oldBlueprints = new HashSet<int>();
		}
		
		public NewUpgradesDataController(Network.Thrift.Model.Profile profile) : this()
		{
			Update(profile);
		}
		
		public void Read(List<int> newUpgrades, Network.Thrift.Model.Profile profile)
		{
			// This is null when the profile has no inventory, and then every saved id is kept.
			int[] items = profile.__isset.inventoryItems ? profile.InventoryItems.Select(it => it.Id).ToArray() : null;
			for(int i = 0; i < newUpgrades.Count; ++i) {
				int id = newUpgrades[i];
				if (items == null || items.Contains(id)) {
					oldBlueprints.Add(id);
				}	
			}
			
			Update(profile);
		}
		
		public List<int> GetThriftData()
		{
			return new List<int>(oldBlueprints);
		}
		
		public void Update(Network.Thrift.Model.Profile profile)
		{
			// Unlike the storage controller, nothing is seeded on the first run, so with no saved
			// ids every blueprint in the inventory starts out as new.
			if (!profile.__isset.inventoryItems)
				return;
			
			// проверяем на наличие улучшалок
			foreach (var inventoryItem in profile.InventoryItems)
			{
				// если улучшалка
				if (inventoryItem.__isset.upgradeBlueprint)
				{
					if (!oldBlueprints.Contains(inventoryItem.Id)) // если не была отмечена как старая
					{
						// если еще не была добавлена
						if (!(newBlueprints.Exists(it => it.Equals(inventoryItem))))
							newBlueprints.Add(new BlueprintData(inventoryItem));		
					}
				}			
			}			
		}
		
		
		// если ячейка просмотрена сбрасываем метку и сохраняем id в старых
		public void UnMarkBlueprint(Network.Thrift.Model.InventoryItem item)
		{
			UnMarkBlueprint(item.Id);
		}

		public void UnMarkBlueprint(int inventoryItemId)
		{
			oldBlueprints.Add(inventoryItemId);			
			// Matches by id alone, so it also removes the entry when only the id is known.
			newBlueprints.RemoveAll(it => it.InventoryItemId.Equals(inventoryItemId));
		}
		
		public void WipeBlueprint(Network.Thrift.Model.InventoryItem item)
		{
			// Removes the new entry without recording the id as seen, so the next Update adds it
			// again if the item is still in the inventory.
			newBlueprints.RemoveAll(it => it.Equals(item));
		}
		
		public void MarkBlueprintAsNew(Network.Thrift.Model.InventoryItem item)
		{
			// Only ids already recorded as seen are moved back to new; any other item is left
			// unchanged.
			if (!oldBlueprints.Contains(item.Id))
				return;
			
			oldBlueprints.Remove(item.Id);
			newBlueprints.Add(new BlueprintData(item));
		}

		public int NewBlueprintsCount(int carId, Network.Thrift.Model.UpgradeCategory category, Network.Thrift.Model.UpgradeUnit unit)
		{
			// Counts the new entries for one car, category and unit. Update cannot create
			// duplicates because it checks Exists first.
			return newBlueprints.Count(it => it.CarId == carId && it.Category == category && it.Unit == unit);
		}		
		
		
		
		public bool IsNew(Network.Thrift.Model.InventoryItem item)
		{
			// Unlike the storage controller, any id not recorded as seen counts as new, including
			// items that hold no blueprint.
			return !oldBlueprints.Contains(item.Id);
		}
	}
}
