/*
 * Tile for a finished stage: after the base setup, its reward label shows a fixed prefix followed
 * by the collected season points, or 0 when they are unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishedLTStageTile : BaseLTStageTile
{
	[SerializeField]
	private Text rewardLabel;

	public override void Init(EVTELIX.Network.Thrift.Model.SeasonStageInfo stageInfo)
	{
		base.Init(stageInfo);
		SetReward();
	}

	private void SetReward()
	{
		rewardLabel.text = "+ª";
		rewardLabel.text += ((!stageInfo.__isset.collectedSeasonPoints) ? "0" : stageInfo.CollectedSeasonPoints.ToString());
	}
}
