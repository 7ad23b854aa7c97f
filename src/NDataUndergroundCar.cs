/*
 * Keeps one underground racer's data in EZData properties so that bound views see changes. Each
 * value lives in a private Property field, which is handed out as is for binding and is also read
 * and written through a plain property that calls GetValue and SetValue.
 */
using System.Collections.Generic;
using EZData;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// A racer of the underground race: the player and car names, the car's points and the boosters it races with.
/// </summary>
public class NDataUndergroundCar : EZData.Context
{
	private readonly Property<string> _privatePlayerNameProperty = new Property<string>();
	private readonly Property<string> _privateCarNameProperty = new Property<string>();
	private readonly Property<int> _privateCarPointsProperty = new Property<int>();
	/// <summary>
	/// Holds the booster sequence as given; only assigning a new sequence to BoostersActivity goes
	/// through SetValue.
	/// </summary>
	private readonly Property<IEnumerable<CarBooster>> _privateBoostersActivityProperty = new Property<IEnumerable<CarBooster>>();

	/// <summary>
	/// Views bind to this Property object; PlayerName reads and writes the same value.
	/// </summary>
	public Property<string> PlayerNameProperty
	{
		get
		{
			return _privatePlayerNameProperty;
		}
	}

	public string PlayerName
	{
		get
		{
			return PlayerNameProperty.GetValue();
		}

		set
		{
			PlayerNameProperty.SetValue(value);
		}
	}

	public Property<string> CarNameProperty
	{
		get
		{
			return _privateCarNameProperty;
		}
	}

	public string CarName
	{
		get
		{
			return CarNameProperty.GetValue();
		}

		set
		{
			CarNameProperty.SetValue(value);
		}
	}

	public Property<int> CarPointsProperty
	{
		get
		{
			return _privateCarPointsProperty;
		}
	}

	public int CarPoints
	{
		get
		{
			return CarPointsProperty.GetValue();
		}

		set
		{
			CarPointsProperty.SetValue(value);
		}
	}

	public Property<IEnumerable<CarBooster>> BoostersActivityProperty
	{
		get
		{
			return _privateBoostersActivityProperty;
		}
	}

	public IEnumerable<CarBooster> BoostersActivity
	{
		get
		{
			return BoostersActivityProperty.GetValue();
		}

		set
		{
			BoostersActivityProperty.SetValue(value);
		}
	}
}
