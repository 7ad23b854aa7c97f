/*
 * Holds the shop car's brand and model as bindable EZData properties; SetCar fills both from a
 * car, and derived shop contexts inherit them.
 */
using EZData;
using Car = EVTELIX.Cars.Car;

/// <summary>
/// Base of the shop screens' contexts: the info panel names the car shown in the shop.
/// </summary>
public class NDataContextForShopInfoPanel : EZData.Context
{
	private readonly Property<string> _privateCarBrandProperty = new Property<string>();
	private readonly Property<string> _privateCarModelProperty = new Property<string>();

	public void SetCar(Car car)
	{
		// The brand is localized from a key built on the brand id; a null car blanks both fields.
		CarBrand = car != null ? ("brand_" + car.BrandId).Localize() : string.Empty;
		CarModel = car != null ? car.ModelName : string.Empty;
	}

	public Property<string> CarBrandProperty
	{
		get
		{
			return _privateCarBrandProperty;
		}
	}

	/// <summary>
	/// Can also be set directly, without going through SetCar.
	/// </summary>
	public string CarBrand
	{
		get
		{
			return CarBrandProperty.GetValue();
		}

		set
		{
			CarBrandProperty.SetValue(value);
		}
	}

	public Property<string> CarModelProperty
	{
		get
		{
			return _privateCarModelProperty;
		}
	}

	public string CarModel
	{
		get
		{
			return CarModelProperty.GetValue();
		}

		set
		{
			CarModelProperty.SetValue(value);
		}
	}
}
