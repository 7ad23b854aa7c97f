/*
 * Holds the booster picker's bindable data as EZData properties: both racers' car contexts, the
 * distance and race-progress text, the tries counter with its on/off flag, and the booster
 * entries. The constructor creates both car contexts. The booster collection is created with the
 * object and reached only through Boosters.
 */
using EZData;

/// <summary>
/// The underground booster picker: the boosters, the two racers, the distance, and the tries and races left.
/// </summary>
public class NDataUndergroundBoosters : EZData.Context
{
	private readonly Property<NDataUndergroundCar> _privatePlayerCarProperty = new Property<NDataUndergroundCar>();
	private readonly Property<NDataUndergroundCar> _privateOpponentCarProperty = new Property<NDataUndergroundCar>();
	private readonly Property<string> _privateDistanceProperty = new Property<string>();
	private readonly Property<bool> _privateTriesEnabledProperty = new Property<bool>();
	private readonly Property<int> _privateNumTriesLeftProperty = new Property<int>();
	private readonly Property<string> _privateNumRacesLeftProperty = new Property<string>();
	/// <summary>
	/// Readonly, so the collection object is never replaced; entries change in place.
	/// </summary>
	private readonly Collection<NDataCarBooster> _privateBoostersCollection = new Collection<NDataCarBooster>();

	public Property<NDataUndergroundCar> PlayerCarProperty
	{
		get
		{
			return _privatePlayerCarProperty;
		}
	}

	public NDataUndergroundCar PlayerCar
	{
		get
		{
			return PlayerCarProperty.GetValue();
		}

		set
		{
			PlayerCarProperty.SetValue(value);
		}
	}

	public Property<NDataUndergroundCar> OpponentCarProperty
	{
		get
		{
			return _privateOpponentCarProperty;
		}
	}

	public NDataUndergroundCar OpponentCar
	{
		get
		{
			return OpponentCarProperty.GetValue();
		}

		set
		{
			OpponentCarProperty.SetValue(value);
		}
	}

	public Property<string> DistanceProperty
	{
		get
		{
			return _privateDistanceProperty;
		}
	}

	public string Distance
	{
		get
		{
			return DistanceProperty.GetValue();
		}

		set
		{
			DistanceProperty.SetValue(value);
		}
	}

	public Property<bool> TriesEnabledProperty
	{
		get
		{
			return _privateTriesEnabledProperty;
		}
	}

	/// <summary>
	/// Set independently of NumTriesLeft.
	/// </summary>
	public bool TriesEnabled
	{
		get
		{
			return TriesEnabledProperty.GetValue();
		}

		set
		{
			TriesEnabledProperty.SetValue(value);
		}
	}

	public Property<int> NumTriesLeftProperty
	{
		get
		{
			return _privateNumTriesLeftProperty;
		}
	}

	public int NumTriesLeft
	{
		get
		{
			return NumTriesLeftProperty.GetValue();
		}

		set
		{
			NumTriesLeftProperty.SetValue(value);
		}
	}

	public Property<string> NumRacesLeftProperty
	{
		get
		{
			return _privateNumRacesLeftProperty;
		}
	}

	public string NumRacesLeft
	{
		get
		{
			return NumRacesLeftProperty.GetValue();
		}

		set
		{
			NumRacesLeftProperty.SetValue(value);
		}
	}

	public NDataUndergroundBoosters()
	{
		// Created here, so both cars are non-null after construction unless a caller later sets
		// null.
		PlayerCar = new NDataUndergroundCar();
		OpponentCar = new NDataUndergroundCar();
	}

	/// <summary>
	/// No setter, so callers can change the collection's contents only.
	/// </summary>
	public Collection<NDataCarBooster> Boosters
	{
		get
		{
			return _privateBoostersCollection;
		}
	}
}
