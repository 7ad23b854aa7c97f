/*
 * A garage car that, after the base class has set up its customization, adds an editable
 * customization applier to its own GameObject and exposes it.
 */
using UnityEngine;

public class CarGarageCustomization : CarGarage
{
	public CarCustomizationApplierEditable CustomizationApplierEditable { get; private set; }

	protected override void InitCustomization(CarCustomizationData customization)
	{
		base.InitCustomization(customization);
		CustomizationApplierEditable = gameObject.AddComponent<CarCustomizationApplierEditable>();
	}
}
