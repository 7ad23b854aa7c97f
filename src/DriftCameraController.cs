using UnityEngine;

/// <summary>
/// Chase camera of a drift race: it stays behind and above the car, turned the way the car is
/// heading, and eases toward that place each frame.
/// </summary>
public class DriftCameraController : MonoBehaviour
{
	[SerializeField]
	private Vector3 offset = new Vector3(0f, 2.5f, -6f);
	[SerializeField]
	private float followSpeed = 5f;

	private Transform target;

	public void Init(Transform target)
	{
		this.target = target;
	}

	private void LateUpdate()
	{
		if (target == null)
		{
			return;
		}

		Quaternion heading = Quaternion.Euler(0f, target.eulerAngles.y, 0f);
		Vector3 position = target.position + heading * offset;
		float t = 1f - Mathf.Exp(-followSpeed * Time.deltaTime);
		transform.position = Vector3.Lerp(transform.position, position, t);
		transform.LookAt(target);
	}
}
