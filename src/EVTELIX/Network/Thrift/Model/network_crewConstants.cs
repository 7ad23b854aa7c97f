/*
 * Integer constants for crew purchases sit in the 201–207 range. CREW_AWAKE_PRICELIST maps each
 * CrewSpeciality to an integer from 211 to 214. The static constructor fills that map before the
 * class is first used. The map is a public mutable static field, so any caller can change it for
 * the whole process.
 */
using System;
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public static class network_crewConstants
  {
    public const int CREW_MECHANIC_SPEED_UP_ONE_HOUR_PRICE_ID = 201;
    public const int CREW_MANAGER_10_RACES_PRICE_ID = 202;
    public const int CREW_MANAGER_50_RACES_PRICE_ID = 203;
    public const int CREW_MANAGER_200_RACES_PRICE_ID = 204;
    public const int CREW_PROMOTER_10_RACES_PRICE_ID = 205;
    public const int CREW_PROMOTER_50_RACES_PRICE_ID = 206;
    public const int CREW_PROMOTER_200_RACES_PRICE_ID = 207;
    public static Dictionary<CrewSpeciality, int> CREW_AWAKE_PRICELIST = new Dictionary<CrewSpeciality, int>();

    static network_crewConstants()
    {
      CREW_AWAKE_PRICELIST[CrewSpeciality.RACER] = 211;
      CREW_AWAKE_PRICELIST[CrewSpeciality.MECHANIC] = 212;
      CREW_AWAKE_PRICELIST[CrewSpeciality.MANAGER] = 213;
      CREW_AWAKE_PRICELIST[CrewSpeciality.PROMOTER] = 214;
    }
  }
}
