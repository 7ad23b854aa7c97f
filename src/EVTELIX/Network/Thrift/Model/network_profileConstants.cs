/*
 * Bounds for over-rev limiter and gearbox tuning values. Each setting has a minimum and a maximum
 * constant. Callers are expected to use the pair as an inclusive range.
 */
using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public static class network_profileConstants
  {
    public const int OVER_REV_LIMITER_MIN_VALUE = -10;
    public const int OVER_REV_LIMITER_MAX_VALUE = 20;
    public const int GEARBOX_TUNING_FINAL_DRIVE_MIN_VALUE = 2000;
    public const int GEARBOX_TUNING_FINAL_DRIVE_MAX_VALUE = 6000;
    public const int GEARBOX_TUNING_GEAR_MIN_VALUE = 500;
    public const int GEARBOX_TUNING_GEAR_MAX_VALUE = 5000;
  }
}
