/*
 * Records a parts purchase as one priced action holding the part info chosen for each car part,
 * tagged CustomParts.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class CustomPartsAction : CustomizationAction
{
    public CustomPartsAction(Price price, Dictionary<CarPart, CarCustomizationData.CarPartInfo> parts) : base(ActionType.CustomParts, price)
    {
        Parts = parts;
    }

    public Dictionary<CarPart, CarCustomizationData.CarPartInfo> Parts { get; private set; }
}
