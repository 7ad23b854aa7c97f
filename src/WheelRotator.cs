using UnityEngine;

/// <summary>
/// Spins a replayed wheel from the angular speed the opponent sends, and keeps its skid volume
/// for the car's sound. The locator stays; its children turn about its axle, except the brake
/// support. Init puts a wheel of the given tyre size at rest; the size itself lives in the geometry.
/// </summary>
public class WheelRotator : MonoBehaviour
{
	private float angularSpeed;

	public float SkidVolume { get; private set; }

	public void Init(float width, float diameter)
	{
		angularSpeed = 0f;
		SkidVolume = 0f;
	}

	public void UpdateWheel(float w, float skidVolume)
	{
		angularSpeed = w;
		SkidVolume = skidVolume;
	}

	private void Update()
	{
		var angle = angularSpeed * Mathf.Rad2Deg * Time.deltaTime;
		if (angle == 0f)
			return;
		var wheel = GetComponent<Wheel>();
		var support = wheel != null ? wheel.Support : null;
		var turn = Quaternion.AngleAxis(angle, transform.right);
		for (var i = 0; i < transform.childCount; i++)
		{
			var child = transform.GetChild(i);
			if (child == support)
				continue;
			child.position = transform.position + turn * (child.position - transform.position);
			child.rotation = turn * child.rotation;
		}
	}
}
