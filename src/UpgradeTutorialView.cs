using UnityEngine;

/// <summary>
/// The upgrade tutorial's hint: a text bubble, and an arrow that points at a view of the screen.
/// </summary>
public class UpgradeTutorialView : MonoBehaviour
{
	[SerializeField]
	private UILabel textLabel;
	[SerializeField]
	private Transform horizontalArrow;

	/// <summary>
	/// Shows the hint at the given world position.
	/// </summary>
	public void Show(float x, float y, string text)
	{
		transform.position = new Vector3(x, y, transform.position.z);
		textLabel.text = text;
		horizontalArrow.gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	/// <summary>
	/// The arrow is put beside the view, shifted by localPositionShift in the view's own space.
	/// </summary>
	public void ShowHorizontalArrow(Transform view, Vector2 localPositionShift)
	{
		horizontalArrow.position = view.TransformPoint(new Vector3(localPositionShift.x, localPositionShift.y, 0f));
		horizontalArrow.gameObject.SetActive(true);
	}
}
