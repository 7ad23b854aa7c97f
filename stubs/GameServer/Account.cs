// Stand-in for the game's server: one player's account as the server stand-in keeps it.
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

namespace GameServer
{
    public class Account
    {
        public Account(long id)
        {
            Id = id;
            Version = 1;
            PlayerCars = new List<PlayerCar>();
        }

        public long Id { get; private set; }

        public byte[] PasswordHash { get; set; }

        public int PrivacyPolicyTimestamp { get; set; }

        // Raised with every change of the profile, so a sync from an older version gets it again.
        public int Version { get; set; }

        public List<PlayerCar> PlayerCars { get; private set; }

        public long PlayerCarsVersion { get; set; }
    }
}
