/*
 * Sends the configured message name up the hierarchy whenever NGUI reports a press.
 */
using UnityEngine;

public class SimpleButton : MonoBehaviour
{
	[SerializeField]
	private string messege;

	private void OnPress(bool isPressed)
	{
			// isPressed is not checked, so the message is sent on both press and release.
			SendMessageUpwards(messege);
	}
}
