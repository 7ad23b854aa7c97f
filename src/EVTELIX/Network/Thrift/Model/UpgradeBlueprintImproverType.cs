/*
 * Five blueprint improver kinds valued 0 to 4, with UPGRADE_1 as zero.
 */
using UnityEngine;

namespace EVTELIX.Network.Thrift.Model
{
    public enum UpgradeBlueprintImproverType
    {
        UPGRADE_1,
        UPGRADE_2,
        MODIFY_1,
        MODIFY_2,
        MODIFY_3,
    }
}
