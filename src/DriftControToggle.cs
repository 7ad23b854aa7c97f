using System;
using EVTELIX.Client.Thrift.Model;
using UnityEngine.UI;

/// <summary>
/// A menu toggle that picks one steering or acceleration control scheme.
/// </summary>
[Serializable]
public class DriftControToggle
{
	public Toggle Toggle;
	public DriftHudControl Control;
}
