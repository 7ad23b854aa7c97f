using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Scene graphics of a race that follow the player's car body along the track, for the surface
/// of the race; stops following at the finish line.
/// </summary>
public class RaceGraphicsController : MonoBehaviour
{
	private Transform target;
	private Vector3 offset;

	public Surface Surface { get; private set; }
	public CarRace Car { get; private set; }
	public Vector3? FinishPosition { get; private set; }

	public void Init(Transform bodyLocator, Surface surface, CarRace car)
	{
		target = bodyLocator;
		Surface = surface;
		Car = car;
		FinishPosition = null;
		offset = target != null ? transform.position - target.position : Vector3.zero;
	}

	private void LateUpdate()
	{
		if (target == null || FinishPosition.HasValue)
			return;
		var pos = transform.position;
		pos.x = target.position.x + offset.x;
		transform.position = pos;
	}

	public void OnFinish(Vector3 finishPosition)
	{
		FinishPosition = finishPosition;
	}

	public void Clear()
	{
		target = null;
		Car = null;
	}
}
