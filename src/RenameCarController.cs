using System;
using UnityEngine;

/// <summary>
/// Asks for the name of a car; confirming closes the screen and hands the trimmed name on, with
/// whether the player chose to share the car.
/// </summary>
public class RenameCarController : NguiScreenController
{
	[SerializeField]
	private UIInput nameInput;
	[SerializeField]
	private GameObject shareButton;

	private string defaultName;
	private Action<string, bool> onNamed;

	public void Init(string carName, bool canShare, Action<string, bool> onNamed)
	{
		defaultName = carName;
		this.onNamed = onNamed;
		nameInput.value = carName;
		shareButton.SetActive(canShare);
	}

	public void OnOkPressed()
	{
		Confirm(false);
	}

	public void OnSharePressed()
	{
		Confirm(true);
	}

	/// <summary>
	/// An empty name keeps the name the screen was opened with.
	/// </summary>
	private void Confirm(bool share)
	{
		var carName = nameInput.value.Trim();
		if (carName.Length == 0)
		{
			carName = defaultName;
		}
		CloseScreen(() => onNamed.Fire(carName, share));
	}
}
