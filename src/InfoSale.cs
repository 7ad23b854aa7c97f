/*
 * Fills an item's sale panel. The cancel-auction button shows only while the item is
 * market-locked, and its recall price comes from settings. The buyout price comes from the item's
 * market listing, after which the layout is re-run.
 */
using NguiLayouts;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class InfoSale : MonoBehaviour
{
	[Inject]
	private Settings settings;

	[SerializeField]
	private GameObject buttonCancelAuctionGO;

	[SerializeField]
	private UILabel buttonCancelAuctionPriceLabel;

	[SerializeField]
	private UILabel buyoutPriceLabel;

	[SerializeField]
	private NguiLayout buyoutPriceLayout;

	private void Awake()
	{
		this.InjectDependency();
	}

	public void Apply(InventoryItemModel inventoryItem)
	{
		this.buttonCancelAuctionGO.SetActive(inventoryItem.LockMarket);
		Price price = this.settings.GetPrice(network_commonConstants.MARKET_RECALL_PRICE_ID);
		this.buttonCancelAuctionPriceLabel.text = price.PremiumAmount.ToString("0");
		this.buyoutPriceLabel.text = inventoryItem.MarketItem.Price.PremiumAmount.ToString("0");
		this.buyoutPriceLayout.ForceExecute();
	}
}
