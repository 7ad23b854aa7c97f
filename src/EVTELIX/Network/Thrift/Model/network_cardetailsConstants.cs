/*
 * Declares four compile-time constants, two doubles and two shorts. As const values, they are
 * copied into every place that uses them when that code is compiled.
 */
using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public static class network_cardetailsConstants
  {
    public const double POWER_GROW_POINT = 0.75;
    public const double TORQUE_GROW_POINT = 0.5;
    public const short POWER_RPM_RANGE = 1000;
    public const short TORQUE_RPM_RANGE = 1000;
  }
}
