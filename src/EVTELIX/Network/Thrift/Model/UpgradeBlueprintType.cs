/*
 * Four blueprint grades valued 0 to 3, from WHITE to BLACK.
 */
using UnityEngine;

namespace EVTELIX.Network.Thrift.Model
{
    public enum UpgradeBlueprintType
    {
        WHITE,
        BLUE,
        YELLOW,
        BLACK,
    }
}
