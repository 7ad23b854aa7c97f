/*
 * Holds prize values such as an amount, a list of possible cars or a car class tier in plain
 * public fields, each class implementing TBase so it can travel wherever a prize item of type
 * TBase is expected. Read and Write have empty bodies, so these objects are never filled from or
 * written to a Thrift stream; their values come only from code that sets the fields.
 */
using Thrift.Protocol;
using Thrift.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.PrizeViewWrappers
{
    public class PrizeRandomCar : TBase
    {
        /// <summary>
        /// Candidate cars for this prize; null until a caller assigns a list.
        /// </summary>
        public List<PrizeCar> possibleCars;

        
        public void Write(TProtocol s) { }
        public void Read(TProtocol s) { }
    }

    public class PrizeFunds: TBase
	{
		public int amount;


		public void Write(TProtocol s) { }
		public void Read(TProtocol s) { }

	}

    public class PrizePremiumFunds: TBase
	{
		public int amount;

		public void Write(TProtocol s) { }
		public void Read(TProtocol s) { }

    }
    
	public class PrizeVipStatusHours: TBase
	{
		public int amount;

		public void Write(TProtocol s) { }
		public void Read(TProtocol s) { }
    }

	public class PrizeVipPoints : TBase
	{
		public int amount;

		public void Write(TProtocol s) { }
		public void Read(TProtocol s) { }
	}

	public class SeasonPoint: TBase
	{
		public int amount;

		public void Write(TProtocol s) { }
		public void Read(TProtocol s) { }
    }

    public class PrizeCarClassTier : TBase
    {
        public CarClassTier CarClassTier;

        public void Write(TProtocol s) { }
        public void Read(TProtocol s) { }
    }

    /// <summary>
    /// Carries no data at all; only its type identifies the prize.
    /// </summary>
    public class PrizeReal: TBase
    {
        public void Write(TProtocol s) { }
        public void Read(TProtocol s) { }
    }
}
