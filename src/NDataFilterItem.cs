using EZData;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// One entry of the car shop's filter list: a brand, a tuning atelier, a class and tier, or the
/// leading all-items entry of either list, which holds no value.
/// </summary>
public class NDataFilterItem : EZData.Context
{
	private readonly Property<string> _privateNameProperty = new Property<string>();

	public readonly int? BrandId;
	public readonly TuningAtelier? TuningAtelier;
	public readonly CarClassTier CarClassTier;
	public readonly bool IsBrandsFilter;
	public readonly bool IsTuningAteliersFilter;

	/// <summary>
	/// The all-items entry of the brands list (brandsFilter) or of the classes list.
	/// </summary>
	public NDataFilterItem(bool brandsFilter)
	{
		IsBrandsFilter = brandsFilter;
		Name = "labelAll".Localize();
	}

	public NDataFilterItem(int brandId)
	{
		IsBrandsFilter = true;
		BrandId = brandId;
		Name = ("brand_" + brandId).Localize();
	}

	public NDataFilterItem(TuningAtelier tuningAtelier)
	{
		IsTuningAteliersFilter = true;
		TuningAtelier = tuningAtelier;
		Name = tuningAtelier.ToString().Localize();
	}

	public NDataFilterItem(CarClassTier carClassTier)
	{
		CarClassTier = carClassTier;
		Name = carClassTier.CarClass.Localize() + "/" + carClassTier.Tier.Localize();
	}

	public Property<string> NameProperty
	{
		get
		{
			return _privateNameProperty;
		}
	}

	public string Name
	{
		get
		{
			return NameProperty.GetValue();
		}

		set
		{
			NameProperty.SetValue(value);
		}
	}
}
