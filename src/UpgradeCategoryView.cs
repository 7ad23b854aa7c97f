using UnityEngine;

/// <summary>
/// One category of the upgrade categories screen: a label at its pivot beside the car, and a line
/// to a circle on the car part it upgrades. A locked category shows its lock; a newly unlocked one
/// plays its unlock animation first.
/// </summary>
public class UpgradeCategoryView : MonoBehaviour
{
	[SerializeField]
	private UIWidget frame;
	[SerializeField]
	private Transform circle;
	[SerializeField]
	private Transform line;
	[SerializeField]
	private GameObject lockGO;
	[SerializeField]
	private UIAnimationLegacy unlockAnimation;
	[SerializeField]
	private Vector2 tutorialArrowShift;

	private VMUpgradeCategories owner;
	private Vector3 carPartPos;
	private bool leftLine;

	public Vector2 Size
	{
		get { return new Vector2(frame.width, frame.height); }
	}

	public void Init(VMUpgradeCategories owner, Transform pivot, Vector3 carPartPos, bool isLocked, bool leftLine, bool playUnlockAnimation)
	{
		this.owner = owner;
		this.carPartPos = carPartPos;
		this.leftLine = leftLine;

		transform.position = pivot.position;
		gameObject.SetActive(true);
		SetCircle();

		if (playUnlockAnimation)
		{
			// The lock is shown until the animation opens it.
			lockGO.SetActive(true);
			unlockAnimation.Play(delegate
			{
				lockGO.SetActive(isLocked);
				owner.UnlockAnimationFinished(transform, tutorialArrowShift);
			});
		}
		else
		{
			lockGO.SetActive(isLocked);
		}
	}

	/// <summary>
	/// Puts the circle on the car part as the garage camera sees it, and stretches the line from
	/// the label's side to it. Before Init there is no part to point at.
	/// </summary>
	public void SetCircle()
	{
		if (owner == null)
		{
			return;
		}

		// Screen pixels become the UI root's units, counted from the screen's centre.
		Vector3 screenPos = owner.env.mainCamera.WorldToScreenPoint(carPartPos);
		UIRoot root = GetComponentInParent<UIRoot>();
		float scale = (float)root.manualHeight / Screen.height;
		Vector3 rootPos = new Vector3((screenPos.x - Screen.width / 2f) * scale, (screenPos.y - Screen.height / 2f) * scale, 0f);
		Vector3 uiPos = transform.InverseTransformPoint(root.transform.TransformPoint(rootPos));
		uiPos.z = 0f;
		circle.localPosition = uiPos;

		Vector3 start = new Vector3(leftLine ? -frame.width / 2f : frame.width / 2f, 0f, 0f);
		Vector3 delta = uiPos - start;
		line.localPosition = start;
		line.localRotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg);
		line.localScale = new Vector3(delta.magnitude, 1f, 1f);
	}
}
