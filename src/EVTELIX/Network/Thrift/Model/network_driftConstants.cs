/*
 * Holds one integer constant named FIXED_FLOAT_Q_PRECISION, set to 16.
 */
using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public static class network_driftConstants
  {
    public const int FIXED_FLOAT_Q_PRECISION = 16;
  }
}
