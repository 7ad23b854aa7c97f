using Drift.Race.Tracking.Internal;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bonus point on the drift track: it stands in the middle of the point's bounds and shows the
/// score it is worth.
/// </summary>
public class DriftBonusPointController : MonoBehaviour
{
	[SerializeField]
	private Text bonusScore;

	public void Init(DriftRaceBonusPoint bonusPoint)
	{
		if (bonusPoint.Bounds != null && bonusPoint.Bounds.Count > 0)
		{
			Vector3 centre = Vector3.zero;
			foreach (Vector3Q corner in bonusPoint.Bounds)
			{
				centre += corner.ToVector3();
			}
			transform.position = centre / bonusPoint.Bounds.Count;
		}

		if (bonusScore != null)
		{
			bonusScore.text = bonusPoint.BonusType == DriftRaceBonusPointType.SCORE ? "+" + bonusPoint.BonusScore : string.Empty;
		}
	}
}
