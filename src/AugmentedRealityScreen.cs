using System;
using UnityEngine.Apple.ReplayKit;

/// <summary>
/// The screen of the augmented reality scene, which the garage opens. It can record the scene
/// with the device's ReplayKit; listeners hear when recording starts and stops, so they can hide
/// what should not be recorded. Leaving the screen stops a recording and goes back to the garage.
/// </summary>
public class AugmentedRealityScreen : ScreenController
{
	public static event Action<bool> RecordingChanged;

	private bool isRecording;

	public void OnRecordPressed()
	{
		if (isRecording)
		{
			StopRecording();
			return;
		}
		// Where recording is not available the start is refused and nothing changes.
		if (!ReplayKit.StartRecording(true))
		{
			Log.Warning("Recording failed: " + ReplayKit.lastError);
			return;
		}
		isRecording = true;
		RecordingChanged.Fire(true);
	}

	public override void OnBackPressed()
	{
		StopRecording();
		uiManager.LoadScene(SceneName.Garage);
	}

	protected override void OnClose()
	{
		StopRecording();
	}

	private void StopRecording()
	{
		if (!isRecording)
		{
			return;
		}
		ReplayKit.StopRecording();
		isRecording = false;
		RecordingChanged.Fire(false);
	}
}
