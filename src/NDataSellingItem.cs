using EZData;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// The item on the sell screens: its id, the price the shop pays for it, whether it may go to the
/// market, and the listing price the player picks for the market. One context is shared by the
/// storage sale and the auction screens.
/// </summary>
public class NDataSellingItem : EZData.Context
{
	private readonly Property<int> _privateInventoryItemIDProperty = new Property<int>();
	private readonly Property<bool> _privateUnmarketableProperty = new Property<bool>();
	private readonly Property<string> _privateUnmarketableItemMessageProperty = new Property<string>();
	private readonly Property<int> _privateSalePriceAmountProperty = new Property<int>();
	private readonly Property<NDataIntValue> _privateValuePriceProperty = new Property<NDataIntValue>();

	public static NDataSellingItem GetOrAdd()
	{
		return N2ORootContext.GetContext<NDataSellingItem>();
	}

	/// <summary>
	/// An item given here is sold as an item, so any car upgrade set before is cleared.
	/// </summary>
	public void Init(InventoryItem item)
	{
		var settings = DependencyInjector.Resolve<Settings>();
		InventoryItemID = item.Id;
		PlayerCarUpgrade = null;
		Unmarketable = item.Unmarketable;
		UnmarketableItemMessage = item.Unmarketable ? "labelMarketItemUnmarketable" : string.Empty;
		SalePrice = new InventoryItemModel(item, false, false).GetSellPrice(settings);
	}

	public Property<int> InventoryItemIDProperty
	{
		get
		{
			return _privateInventoryItemIDProperty;
		}
	}

	public int InventoryItemID
	{
		get
		{
			return InventoryItemIDProperty.GetValue();
		}

		set
		{
			InventoryItemIDProperty.SetValue(value);
		}
	}

	public Property<bool> UnmarketableProperty
	{
		get
		{
			return _privateUnmarketableProperty;
		}
	}

	public bool Unmarketable
	{
		get
		{
			return UnmarketableProperty.GetValue();
		}

		set
		{
			UnmarketableProperty.SetValue(value);
		}
	}

	/// <summary>
	/// The localization key of what the market button says when the item may not go to the market.
	/// </summary>
	public Property<string> UnmarketableItemMessageProperty
	{
		get
		{
			return _privateUnmarketableItemMessageProperty;
		}
	}

	public string UnmarketableItemMessage
	{
		get
		{
			return UnmarketableItemMessageProperty.GetValue();
		}

		set
		{
			UnmarketableItemMessageProperty.SetValue(value);
		}
	}

	public Property<int> SalePriceAmountProperty
	{
		get
		{
			return _privateSalePriceAmountProperty;
		}
	}

	private Price salePrice;

	/// <summary>
	/// What the shop pays; its amount is shown through SalePriceAmount.
	/// </summary>
	public Price SalePrice
	{
		get
		{
			return salePrice;
		}

		set
		{
			salePrice = value;
			SalePriceAmountProperty.SetValue(value != null ? value.Amount : 0);
		}
	}

	public Property<NDataIntValue> ValuePriceProperty
	{
		get
		{
			return _privateValuePriceProperty;
		}
	}

	public NDataIntValue ValuePrice
	{
		get
		{
			return ValuePriceProperty.GetValue();
		}

		set
		{
			ValuePriceProperty.SetValue(value);
		}
	}

	/// <summary>
	/// Set when an installed car upgrade is sold rather than an item; Category and Unit say which.
	/// </summary>
	public PlayerCarUpgrade PlayerCarUpgrade { get; set; }

	public UpgradeCategory Category { get; set; }

	public UpgradeUnit Unit { get; set; }
}
