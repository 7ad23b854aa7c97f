/*
 * Binding context for the crew cooldown popup: the activate label, the formatted remaining time,
 * the image id and the premium price. Each value lives in an observable EZData property, and the
 * plain accessors read and write through it, so bound widgets see every change.
 */
using EZData;

public class NDataCrewCooldownContext : EZData.Context
{
	/// <summary>
	/// Created once and never replaced, so bindings made against these properties stay valid for
	/// the context's life.
	/// </summary>
	private readonly Property< string > _privateActivateLabelProperty = new Property< string >();
	private readonly Property< string > _privateCooldownTimeProperty = new Property< string >();
	private readonly Property< int > _privateImageIdProperty = new Property< int >();
	private readonly Property< int > _privatePriceProperty = new Property< int >();


	public NDataCrewCooldownContext()
	{
	}

		public Property< string > ActivateLabelProperty
		{
			get
			{
				return _privateActivateLabelProperty;
			}
		}

		public string ActivateLabel
		{
			get
			{
				return ActivateLabelProperty.GetValue();
			}

			set
			{
				ActivateLabelProperty.SetValue(value);
			}
		}
		public Property< string > CooldownTimeProperty
		{
			get
			{
				return _privateCooldownTimeProperty;
			}
		}

		public string CooldownTime
		{
			get
			{
				return CooldownTimeProperty.GetValue();
			}

			set
			{
				CooldownTimeProperty.SetValue(value);
			}
		}
		public Property< int > ImageIdProperty
		{
			get
			{
				return _privateImageIdProperty;
			}
		}

		public int ImageId
		{
			get
			{
				return ImageIdProperty.GetValue();
			}

			set
			{
				ImageIdProperty.SetValue(value);
			}
		}
		public Property< int > PriceProperty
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
}
