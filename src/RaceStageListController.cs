using System.Collections.Generic;
using UnityEngine;

public class RaceStageListController : MonoBehaviour
{
	/// <summary>
	/// Stage numbers hold the last 0-based race of each stage; races past the last stage stay in it.
	/// </summary>
	public static int GetCurrentStage(List<int> stageNumbers, int race)
	{
		if (stageNumbers == null || stageNumbers.Count == 0)
		{
			return 0;
		}
		for (int i = 0; i < stageNumbers.Count; i++)
		{
			if (race <= stageNumbers[i])
			{
				return i;
			}
		}
		return stageNumbers.Count - 1;
	}
}
