using System;
using UnityEngine.Apple.ReplayKit;

/// <summary>
/// Live streaming of the game through the device's ReplayKit broadcast. The broadcast starts with
/// the microphone on and the camera off, as the stream controls show them.
/// </summary>
public class BroadcastManager
{
	public event Action OnBroadcastStarted;
	public event Action OnBroadcastFailed;
	public event Action OnBroadcastStopped;

	public bool IsEnabled()
	{
		return ReplayKit.broadcastingAPIAvailable;
	}

	public bool IsBroadcasting()
	{
		return ReplayKit.isBroadcasting;
	}

	/// <summary>
	/// Where broadcasting is not available the start fails at once.
	/// </summary>
	public void StartBroadcast()
	{
		if (!IsEnabled())
		{
			OnBroadcastFailed.Fire();
			return;
		}
		ReplayKit.StartBroadcasting(OnBroadcastStatus, true, false);
	}

	public void StopBroadcast()
	{
		if (!IsBroadcasting())
		{
			return;
		}
		ReplayKit.StopBroadcasting();
		OnBroadcastStopped.Fire();
	}

	public void CameraEnable(bool enable)
	{
		ReplayKit.cameraEnabled = enable;
	}

	public void MicEnable(bool enable)
	{
		ReplayKit.microphoneEnabled = enable;
	}

	private void OnBroadcastStatus(bool hasStarted, string errorMessage)
	{
		if (hasStarted)
		{
			OnBroadcastStarted.Fire();
			return;
		}
		Log.Warning("Broadcast failed: " + errorMessage);
		OnBroadcastFailed.Fire();
	}
}
