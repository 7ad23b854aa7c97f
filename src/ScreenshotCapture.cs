/*
 * Inspector context-menu action that saves the current game view as a timestamped PNG in the
 * Screenshots folder.
 */
using System.Collections;
using UnityEngine;

public class ScreenshotCapture : MonoBehaviour
{
	[ContextMenu("CaptureScreenshot")]
	void CaptureScreenshot()
	{
		StartCoroutine(RecordFrame());
	}

	private IEnumerator RecordFrame()
	{
		// Waits for frame end so the capture contains the fully rendered frame.
		yield return new WaitForEndOfFrame();
		ScreenCapture.CaptureScreenshot("Screenshots/" + System.DateTime.Now.ToString("yyyy-MM-dd_H.mm.ss") + ".png");
		print("Screenshot saved to Screenshots");
	}
}
