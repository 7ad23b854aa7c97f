/*
 * Editor-creatable asset that stores a serialized list of integer indexes.
 */
using UnityEngine;
using System.Collections.Generic;
[CreateAssetMenu(fileName = "LightProbeGroupSO", menuName = "ScriptableObjects/LightProbeGroup", order = 1)]
public class LightProbeGroupSO : ScriptableObject
{
	[SerializeField]
	public List<int> indexes = new List<int>();
}
