/*
 * Binding context for the crew manager screen. It holds the selected race-count option, four
 * option labels, the prompt, the races-left text, three premium prices and the manager's crew data
 * for the image. Each value lives in a read-only observable property, and the plain accessors read
 * and write through it. A setter therefore raises the change notification the view model listens
 * for.
 */
using EZData;

public class NDataManagerContext : EZData.Context
{
	/// <summary>
	/// Holds the chosen option's race count itself, not an index; the view model compares it with
	/// its option constants.
	/// </summary>
	private readonly Property< int > _privateSelectedVariantProperty = new Property< int >();
	/// <summary>
	/// Label3, Label10, Label50 and Label200 receive the view model's first to fourth option texts,
	/// in that order.
	/// </summary>
	private readonly Property< string > _privateLabel3Property = new Property< string >();
	private readonly Property< string > _privateLabel10Property = new Property< string >();
	private readonly Property< string > _privateLabel50Property = new Property< string >();
	private readonly Property< string > _privateLabel200Property = new Property< string >();
	private readonly Property< string > _privatePromptProperty = new Property< string >();
	private readonly Property< string > _privateRacesLeftProperty = new Property< string >();
	/// <summary>
	/// Only the second to fourth options have a price here; the first is gated by the free-races
	/// limit instead.
	/// </summary>
	private readonly Property< int > _privatePrice10Property = new Property< int >();
	private readonly Property< int > _privatePrice50Property = new Property< int >();
	private readonly Property< int > _privatePrice200Property = new Property< int >();
	/// <summary>
	/// Holds a crew member data object for the image binding, not an image.
	/// </summary>
	private readonly Property<NDataCrewMember> _privateManagerImageProperty = new Property< NDataCrewMember >();
	
	public NDataManagerContext()
	{
	}

		public Property< int > SelectedVariantProperty
		{
			get
			{
				return _privateSelectedVariantProperty;
			}
		}

		/// <summary>
		/// Setting this fires OnSelectedVariantChange in the view model, which rewrites Prompt and
		/// the accept button state.
		/// </summary>
		public int SelectedVariant
		{
			get
			{
				return SelectedVariantProperty.GetValue();
			}

			set
			{
				SelectedVariantProperty.SetValue(value);
			}
		}
		public Property< string > Label3Property
		{
			get
			{
				return _privateLabel3Property;
			}
		}

		public string Label3
		{
			get
			{
				return Label3Property.GetValue();
			}

			set
			{
				Label3Property.SetValue(value);
			}
		}
		public Property< string > Label10Property
		{
			get
			{
				return _privateLabel10Property;
			}
		}

		public string Label10
		{
			get
			{
				return Label10Property.GetValue();
			}

			set
			{
				Label10Property.SetValue(value);
			}
		}
		public Property< string > Label50Property
		{
			get
			{
				return _privateLabel50Property;
			}
		}

		public string Label50
		{
			get
			{
				return Label50Property.GetValue();
			}

			set
			{
				Label50Property.SetValue(value);
			}
		}
		public Property< string > Label200Property
		{
			get
			{
				return _privateLabel200Property;
			}
		}

		public string Label200
		{
			get
			{
				return Label200Property.GetValue();
			}

			set
			{
				Label200Property.SetValue(value);
			}
		}
		public Property< string > PromptProperty
		{
			get
			{
				return _privatePromptProperty;
			}
		}

		public string Prompt
		{
			get
			{
				return PromptProperty.GetValue();
			}

			set
			{
				PromptProperty.SetValue(value);
			}
		}
		public Property< string > RacesLeftProperty
		{
			get
			{
				return _privateRacesLeftProperty;
			}
		}

		public string RacesLeft
		{
			get
			{
				return RacesLeftProperty.GetValue();
			}

			set
			{
				RacesLeftProperty.SetValue(value);
			}
		}
		public Property< int > Price10Property
		{
			get
			{
				return _privatePrice10Property;
			}
		}

		public int Price10
		{
			get
			{
				return Price10Property.GetValue();
			}

			set
			{
				Price10Property.SetValue(value);
			}
		}
		public Property< int > Price50Property
		{
			get
			{
				return _privatePrice50Property;
			}
		}

		public int Price50
		{
			get
			{
				return Price50Property.GetValue();
			}

			set
			{
				Price50Property.SetValue(value);
			}
		}
		public Property< int > Price200Property
		{
			get
			{
				return _privatePrice200Property;
			}
		}

		public int Price200
		{
			get
			{
				return Price200Property.GetValue();
			}

			set
			{
				Price200Property.SetValue(value);
			}
		}
		public Property< NDataCrewMember > ManagerImageProperty
		{
			get
			{
				return _privateManagerImageProperty;
			}
		}

		public NDataCrewMember ManagerImage
		{
			get
			{
				return ManagerImageProperty.GetValue();
			}

			set
			{
				ManagerImageProperty.SetValue(value);
			}
		}
}
