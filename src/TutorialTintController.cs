using UnityEngine;

/// <summary>
/// Tints the screen during a tutorial, all but one area: the four tint panels are laid around it.
/// </summary>
public class TutorialTintController : MonoBehaviour
{
	[SerializeField]
	private UIWidget top;
	[SerializeField]
	private UIWidget bottom;
	[SerializeField]
	private UIWidget left;
	[SerializeField]
	private UIWidget right;

	/// <summary>
	/// The area is centred on the given world position; its size is in the screen's own units.
	/// </summary>
	public void SetNoTintedArea(Vector3 position, Vector2 size)
	{
		gameObject.SetActive(true);
		Vector3 center = transform.InverseTransformPoint(position);
		float halfWidth = size.x / 2f;
		float halfHeight = size.y / 2f;

		top.pivot = UIWidget.Pivot.Bottom;
		top.transform.localPosition = new Vector3(center.x, center.y + halfHeight, 0f);
		bottom.pivot = UIWidget.Pivot.Top;
		bottom.transform.localPosition = new Vector3(center.x, center.y - halfHeight, 0f);
		left.pivot = UIWidget.Pivot.Right;
		left.transform.localPosition = new Vector3(center.x - halfWidth, center.y, 0f);
		left.height = Mathf.CeilToInt(size.y);
		right.pivot = UIWidget.Pivot.Left;
		right.transform.localPosition = new Vector3(center.x + halfWidth, center.y, 0f);
		right.height = Mathf.CeilToInt(size.y);
	}
}
