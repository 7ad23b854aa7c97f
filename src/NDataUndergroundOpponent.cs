/*
 * Keeps the underground popup's prompt and car data in EZData properties for binding. Every value
 * sits in a private Property field that is exposed both as the Property object and as a plain
 * property passing through GetValue and SetValue, the same pattern for the strings, the points
 * number, the two textures and the class tier.
 */
using EZData;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// The underground confirmation popup: its prompt and the car the player races with.
/// </summary>
public class NDataUndergroundOpponent : EZData.Context
{
	private readonly Property<string> _privateUpperPromptProperty = new Property<string>();
	private readonly Property<string> _privateCarNameProperty = new Property<string>();
	private readonly Property<int> _privateCarPointsProperty = new Property<int>();
	private readonly Property<Texture2D> _privateCarBrandImageProperty = new Property<Texture2D>();
	/// <summary>
	/// Despite the Icon in its name, this holds a CarClassTier value, not a texture.
	/// </summary>
	private readonly Property<CarClassTier> _privateCarClassIconProperty = new Property<CarClassTier>();
	private readonly Property<Texture2D> _privateCarImageProperty = new Property<Texture2D>();

	public Property<string> UpperPromptProperty
	{
		get
		{
			return _privateUpperPromptProperty;
		}
	}

	public string UpperPrompt
	{
		get
		{
			return UpperPromptProperty.GetValue();
		}

		set
		{
			UpperPromptProperty.SetValue(value);
		}
	}

	/// <summary>
	/// CarName and CarPoints repeat NDataUndergroundCar's pattern but are separate properties; the
	/// two contexts share no state.
	/// </summary>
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

	public Property<Texture2D> CarBrandImageProperty
	{
		get
		{
			return _privateCarBrandImageProperty;
		}
	}

	public Texture2D CarBrandImage
	{
		get
		{
			return CarBrandImageProperty.GetValue();
		}

		set
		{
			CarBrandImageProperty.SetValue(value);
		}
	}

	public Property<CarClassTier> CarClassIconProperty
	{
		get
		{
			return _privateCarClassIconProperty;
		}
	}

	public CarClassTier CarClassIcon
	{
		get
		{
			return CarClassIconProperty.GetValue();
		}

		set
		{
			CarClassIconProperty.SetValue(value);
		}
	}

	public Property<Texture2D> CarImageProperty
	{
		get
		{
			return _privateCarImageProperty;
		}
	}

	public Texture2D CarImage
	{
		get
		{
			return CarImageProperty.GetValue();
		}

		set
		{
			CarImageProperty.SetValue(value);
		}
	}
}
