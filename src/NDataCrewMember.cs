using EZData;

/// <summary>
/// Binding context for one crew member; CrewManager keeps its cooldown text current.
/// </summary>
public class NDataCrewMember : EZData.Context
{
	/// <summary>
	/// Formatted time left of the member's cooldown; empty while the member is awake.
	/// </summary>
	private readonly Property< string > _privateCooldownTimeProperty = new Property< string >();

	public NDataCrewMember()
	{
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
}
