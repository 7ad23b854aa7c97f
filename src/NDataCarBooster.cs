/*
 * Holds one booster's data as EZData properties. Each has a private Property behind a public
 * accessor and a typed get/set wrapper, so bound UI sees every change through the Property. Type
 * identifies the booster, State packs flags and Selected marks the current pick. No value here is
 * derived from another; callers set each one.
 */
using EZData;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// One booster of the underground booster picker: what it is, its price, how many the player owns, and its state.
/// </summary>
public class NDataCarBooster : EZData.Context
{
	private readonly Property<CarBooster> _privateTypeProperty = new Property<CarBooster>();
	private readonly Property<int> _privateStateProperty = new Property<int>();
	private readonly Property<int> _privatePriceProperty = new Property<int>();
	private readonly Property<string> _privateAvailableStringProperty = new Property<string>();
	private readonly Property<string> _privateNameStringProperty = new Property<string>();
	private readonly Property<string> _privateDescriptionProperty = new Property<string>();
	private readonly Property<string> _privateIconSpriteNameProperty = new Property<string>();
	private readonly Property<bool> _privateSelectedProperty = new Property<bool>();

	/// <summary>
	/// The Property object itself, for binding; the Type wrapper below reads and writes its value.
	/// </summary>
	public Property<CarBooster> TypeProperty
	{
		get
		{
			return _privateTypeProperty;
		}
	}

	public CarBooster Type
	{
		get
		{
			return TypeProperty.GetValue();
		}

		set
		{
			TypeProperty.SetValue(value);
		}
	}

	public Property<int> StateProperty
	{
		get
		{
			return _privateStateProperty;
		}
	}

	/// <summary>
	/// Bit 1: the player owns at least one; bit 2: it is switched on for the race.
	/// </summary>
	public int State
	{
		get
		{
			return StateProperty.GetValue();
		}

		set
		{
			// Values combine the bits, e.g. 3 means owned and switched on.
			StateProperty.SetValue(value);
		}
	}

	public Property<int> PriceProperty
	{
		get
		{
			return _privatePriceProperty;
		}
	}

	public int Price
	{
		get
		{
			return PriceProperty.GetValue();
		}

		set
		{
			PriceProperty.SetValue(value);
		}
	}

	public Property<string> AvailableStringProperty
	{
		get
		{
			return _privateAvailableStringProperty;
		}
	}

	/// <summary>
	/// Text set by the caller; it is not derived from State.
	/// </summary>
	public string AvailableString
	{
		get
		{
			return AvailableStringProperty.GetValue();
		}

		set
		{
			AvailableStringProperty.SetValue(value);
		}
	}

	public Property<string> NameStringProperty
	{
		get
		{
			return _privateNameStringProperty;
		}
	}

	public string NameString
	{
		get
		{
			return NameStringProperty.GetValue();
		}

		set
		{
			NameStringProperty.SetValue(value);
		}
	}

	public Property<string> DescriptionProperty
	{
		get
		{
			return _privateDescriptionProperty;
		}
	}

	public string Description
	{
		get
		{
			return DescriptionProperty.GetValue();
		}

		set
		{
			DescriptionProperty.SetValue(value);
		}
	}

	public Property<string> IconSpriteNameProperty
	{
		get
		{
			return _privateIconSpriteNameProperty;
		}
	}

	public string IconSpriteName
	{
		get
		{
			return IconSpriteNameProperty.GetValue();
		}

		set
		{
			IconSpriteNameProperty.SetValue(value);
		}
	}

	public Property<bool> SelectedProperty
	{
		get
		{
			return _privateSelectedProperty;
		}
	}

	/// <summary>
	/// A flag of its own, not read from State's bits.
	/// </summary>
	public bool Selected
	{
		get
		{
			return SelectedProperty.GetValue();
		}

		set
		{
			SelectedProperty.SetValue(value);
		}
	}
}
