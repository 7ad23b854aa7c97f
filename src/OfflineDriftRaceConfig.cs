using System;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// A drift race config set in the editor for a debug race, used instead of the server's.
/// </summary>
public class OfflineDriftRaceConfig : DriftRaceConfig
{
	[Serializable]
	public class Data
	{
	}

	public OfflineDriftRaceConfig(Data data)
	{
	}
}
