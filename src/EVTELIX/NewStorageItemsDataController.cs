/*
 * Tracks which inventory items carrying an upgrade blueprint or a blueprint improver the player
 * has not yet seen. Seen ids are kept in oldItems and unseen entries in newItems. Read merges
 * saved seen ids, dropping those no longer in the inventory when the profile carries one, then
 * calls Update to collect unseen items. UnMarkStorageItem moves an item into the seen set, and
 * GetThriftData returns the seen ids for saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVTELIX
{	
	internal class StorageItemData
	{
		public int InventoryItemId;
		public int CarId;
		
		public StorageItemData(Network.Thrift.Model.InventoryItem item)
		{
			InventoryItemId = item.Id;
			// Update constructs this only for items where one of the two fields is set. It takes
			// the car id from the blueprint and falls back to the improver.
			CarId = item.__isset.upgradeBlueprint ? item.UpgradeBlueprint.CarId : item.UpgradeBlueprintImprover.CarId;
		}
		
		public bool Equals(Network.Thrift.Model.InventoryItem item)
		{
			return item.Id == InventoryItemId && (item.__isset.upgradeBlueprint || item.__isset.upgradeBlueprintImprover);
		}
	}
	
	public class NewStorageItemsDataController
	{
		private List<StorageItemData> newItems;
		// old items не удаляется никогда
		private HashSet<int> oldItems;
		
		public NewStorageItemsDataController()
		{
			newItems = new List<StorageItemData>();
			oldItems = new HashSet<int>();
		}
		
		public NewStorageItemsDataController(Network.Thrift.Model.Profile profile) : this()
		{
			Update(profile);
		}		
		
		
		public void Read(List<int> newStorageItems, Network.Thrift.Model.Profile profile)
		{			
			// This is null when the profile has no inventory, and then the loop keeps every saved
			// id.
			int[] items = profile.__isset.inventoryItems ? profile.InventoryItems.Select(it => it.Id).ToArray() : null;
			for(int i = 0; i < newStorageItems.Count; ++i) {
				int id = newStorageItems[i];
				// если на данный момент в инвентаре пусто (что случится в связке со сбросом данных об общем или новом инвентаре происходит заметить)
				// необходимо проигнорить проверку и просто записать все указанные items 
				if (items == null || items.Contains(id)) {
					oldItems.Add(id);
				}
			}
			
			Update(profile);
		}
		
		public List<int> GetThriftData()
		{
			return new List<int>(oldItems);
		}
		
		public void Update(Network.Thrift.Model.Profile profile)
		{			
			// On the first update with an empty seen set, the whole current inventory is marked as
			// seen, so only items that arrive later can become new.
			if (oldItems.Count == 0 && profile.InventoryItems != null)
			{
				foreach (var it in profile.InventoryItems)
				{
					oldItems.Add(it.Id);
				}
			}
			
			if (profile.__isset.inventoryItems)
			{
				// проверяем на наличие улучшалок
				foreach (var inventoryItem in profile.InventoryItems)
				{
					// если улучшалка
					if (inventoryItem.__isset.upgradeBlueprint || inventoryItem.__isset.upgradeBlueprintImprover)
					{
						// The Exists check prevents duplicate new entries when Update runs
						// repeatedly on the same profile.
						if (!(oldItems.Contains(inventoryItem.Id)) && !(newItems.Exists(it => it.Equals(inventoryItem)))) 
							newItems.Add(new StorageItemData(inventoryItem));
					}
				}
			}
		}
		
		
		
		// если ячейка просмотрена сбрасываем метку и сохраняем id в старых
		public void UnMarkStorageItem(Network.Thrift.Model.InventoryItem item)
		{
			oldItems.Add(item.Id);
			newItems.RemoveAll(it => it.Equals(item));			
		}
		
		// не улучшалка уже НЕ может быть новой
		public bool IsNew(Network.Thrift.Model.InventoryItem item)
		{
			// Nothing counts as new while the seen set is empty. Otherwise an item is new only
			// while it has an entry in newItems.
			return oldItems.Count > 0 && newItems.Exists(it => it.Equals(item));
		}
	}
}
