/*
 * Customization variant of the garage that builds the shown car as CarGarageCustomization and
 * exposes it through CurrentCarCustomization, which is null when no car of that type is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EVTELIX.Util;
using UnityEngine;

public class CustomizationEnvironment : AbstractGarageEnvironment
{
    public Camera shareCamera;

    public CarGarageCustomization CurrentCarCustomization
    {
        get { return CurrentCar as CarGarageCustomization; }
    }

    protected override IEnumerator WaitAndInstantiateCar(Action callback, CarFactory.CarAssembly assembly) {
        yield return null;
        InstantiateCar<CarGarageCustomization>(callback, assembly);
    }
}
