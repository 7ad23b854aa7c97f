using UnityEngine;

/// <summary>
/// List cell that shows its pressing object while NGUI reports it pressed.
/// </summary>
public class UListSubcontrollerWithPressingObject : MonoBehaviour
{
	[SerializeField] private GameObject pressingObject;

	private void OnPress(bool isPressed)
	{
		if (pressingObject != null)
		{
			pressingObject.SetActive(isPressed);
		}
		OnPressed(isPressed);
	}

	protected virtual void OnPressed(bool isPressed)
	{
	}
}
