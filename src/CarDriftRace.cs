using UnityEngine;

/// <summary>
/// Car of a drift race: free to move over the track; a restart puts it at a start or recovery
/// point, standing, with the engine running.
/// </summary>
public class CarDriftRace : CarRace
{
	private Vector3 startPosition;

	public Vector3 Position
	{
		get { return transform.position; }
	}

	public override float TrackPosition
	{
		get { return (transform.position - startPosition).magnitude; }
	}

	public void Restart(Vector3 position, Quaternion rotation)
	{
		startPosition = position;
		transform.position = position;
		transform.rotation = rotation;
		StabilizePhysics();
		StartEngine();
	}
}
