using EZData;

/// <summary>
/// A whole number the player sets between a minimum and a maximum, in steps; Text shows it in the
/// given format.
/// </summary>
public class NDataIntValue : EZData.Context
{
	private readonly Property<int> _privateValueProperty = new Property<int>();
	private readonly Property<string> _privateTextProperty = new Property<string>();

	private readonly int min;
	private readonly int max;
	private readonly int step;
	private readonly string format;

	public NDataIntValue(int value, int min, int max, int step, string format)
	{
		this.min = min;
		this.max = max;
		this.step = step;
		this.format = format;
		ValueProperty.OnChange += () => TextProperty.SetValue(Value.ToString(this.format));
		Value = value;
		TextProperty.SetValue(Value.ToString(format));
	}

	public Property<int> ValueProperty
	{
		get
		{
			return _privateValueProperty;
		}
	}

	/// <summary>
	/// Kept within the minimum and the maximum.
	/// </summary>
	public int Value
	{
		get
		{
			return ValueProperty.GetValue();
		}

		set
		{
			ValueProperty.SetValue(value < min ? min : (value > max ? max : value));
		}
	}

	public Property<string> TextProperty
	{
		get
		{
			return _privateTextProperty;
		}
	}

	public void Increase()
	{
		Value += step;
	}

	public void Decrease()
	{
		Value -= step;
	}
}
