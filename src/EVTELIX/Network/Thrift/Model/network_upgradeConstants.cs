/*
 * Holds one integer constant named UPGRADE_DRIVETRAIN_ADDITIONAL_GEAR, set to 700.
 */
using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public static class network_upgradeConstants
  {
    public const int UPGRADE_DRIVETRAIN_ADDITIONAL_GEAR = 700;
  }
}
