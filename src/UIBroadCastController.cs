/*
 * Shows and hides the on-screen broadcast controls and passes start, stop, camera and microphone
 * requests to the broadcast manager. Awake subscribes to the manager's start and failure events,
 * to the replay-kit option, to scene loads and to augmented-reality recording, and OnDestroy
 * removes all five. A start press turns pausing off until the manager reports success or failure.
 * Success swaps the main button for a pulsing stream button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIBroadCastController : MonoBehaviour
{
#region Injection

	[Inject]
	private UIManager uiManager;
	[Inject]
	private EVTELIX.Settings settings;
	[Inject]
	private ApplicationEventDispatcher eventDispatcher;
	[Inject]
	private BroadcastManager broadcastManager;

#endregion

	[SerializeField]
	private GameObject buttonCollider;
	[SerializeField]
	private GameObject listCollider;
	[SerializeField]
	private GameObject buttonsList;
	[SerializeField]
	private GameObject mainButton;
	[SerializeField]
	private GameObject streamButton;
	[SerializeField]
	private GameObject micOn;
	[SerializeField]
	private GameObject micOff;
	[SerializeField]
	private GameObject cameraOn;
	[SerializeField]
	private GameObject cameraOff;
	[SerializeField]
	private Image streamImage;

	/// <summary>
	/// startPressed blocks repeated start requests until a failure or StopBroadcast clears it.
	/// </summary>
	private bool startPressed;
	private bool isCameraEnabled;
	private bool controlsEnabled;
	private bool isMicEnabled = true;

#region Unity

	private void Awake()
	{
		DependencyInjector.Inject(this);

		broadcastManager.OnBroadcastStarted += EnableBroadcastControls;
		broadcastManager.OnBroadcastFailed += ResetButton;

		Options.ReplayKitChanged += ActivateController;
		SceneManager.sceneLoaded += LevelLoaded;
		AugmentedRealityScreen.RecordingChanged += AugmentedRealityRecordingChanged;
	}

	private void OnDestroy()
	{
		Options.ReplayKitChanged -= ActivateController;
		SceneManager.sceneLoaded -= LevelLoaded;
		broadcastManager.OnBroadcastFailed -= ResetButton;
		broadcastManager.OnBroadcastStarted -= EnableBroadcastControls;
		AugmentedRealityScreen.RecordingChanged -= AugmentedRealityRecordingChanged;
	}

#endregion

	private void LevelLoaded(Scene scene, LoadSceneMode mode)
	{
		if (!Options.IsReplayKitEnable)
		{
			return;
		}

		// Race and augmented-reality scenes hide the main button and the list together with their
		// colliders; other scenes show the main button only when there is a profile and no
		// broadcast is running.
		if (SceneExtensions.IsRaceScene() || SceneExtensions.IsAugmentedRealityScene())
		{
			if (mainButton.activeSelf)
			{
				buttonCollider.SetActive(false);
				mainButton.SetActive(false);
			}

			if (buttonsList.activeSelf)
			{
				listCollider.SetActive(false);
				buttonsList.SetActive(false);
			}
		}
		else
		{
			if (settings.Profile == null || broadcastManager.IsBroadcasting())
			{
				return;
			}

			buttonCollider.SetActive(true);
			mainButton.SetActive(true);
		}
	}

	private void ResetButton()
	{
		startPressed = false;
		// A failed start turns pausing back on and allows another start press.
		eventDispatcher.OnPauseDisabled = false;
	}

	private void EnableBroadcastControls()
	{
		cameraOff.SetActive(true);
		cameraOn.SetActive(false);

		micOn.SetActive(true);
		micOff.SetActive(false);

		mainButton.SetActive(false);
		streamButton.SetActive(true);

		controlsEnabled = true;

		eventDispatcher.OnPauseDisabled = false;
		StartCoroutine(ButtonAnimation());
	}
		
	/// <summary>
	/// Fades the stream image to 10% alpha over one second and back, then restarts itself;
	/// StopAllCoroutines runs first so only one loop is ever active. StopBroadcast ends it and
	/// tints the image red.
	/// </summary>
	private System.Collections.IEnumerator ButtonAnimation()
	{
		streamImage.CrossFadeAlpha(0.1f, 1.0f, false);
		yield return new WaitForSeconds(1.0f);
		streamImage.CrossFadeAlpha(1, 1.0f, false);
		yield return new WaitForSeconds(1.0f);
		StopAllCoroutines();
		StartCoroutine(ButtonAnimation());
	}

	private void ActivateController()
	{
		buttonCollider.SetActive(Options.IsReplayKitEnable);
		mainButton.SetActive(Options.IsReplayKitEnable);
	}

	private void AugmentedRealityRecordingChanged(bool isRecording)
	{
		if (isRecording)
		{
			streamButton.SetActive(false);
			buttonsList.SetActive(false);
			mainButton.SetActive(false);
		}
		else
		{
			streamButton.SetActive(controlsEnabled && broadcastManager.IsBroadcasting());
			buttonsList.SetActive(streamButton.activeSelf && listCollider.activeSelf);
			// After recording ends, the stream button returns only for a running broadcast, the
			// list returns only if its collider was left open, and the main button returns only
			// where LevelLoaded would show it.
			mainButton.SetActive(Options.IsReplayKitEnable && !streamButton.activeSelf && !SceneExtensions.IsRaceScene() && !SceneExtensions.IsAugmentedRealityScene());
		}
	}

	public void StartBrodcast()
	{
		if (startPressed || broadcastManager.IsBroadcasting())
		{
			return;
		}

		startPressed = true;

		// Pausing stays off until the manager reports a start or a failure.
		eventDispatcher.OnPauseDisabled = true;

		broadcastManager.StartBroadcast();
	}

	public void StreamButton()
	{
		if (SceneExtensions.IsRaceScene() || SceneExtensions.IsAugmentedRealityScene())
		{
			return;
		}
		// Ignored in race and augmented-reality scenes; elsewhere it toggles the list and its
		// collider together.
		listCollider.SetActive(!listCollider.activeSelf);
		buttonsList.SetActive(!buttonsList.activeSelf);
	}

	public void StopBroadcast()
	{
		// If the camera was on, it is turned off through the manager before the broadcast stops.
		if (isCameraEnabled)
		{
			isCameraEnabled = false;
			broadcastManager.CameraEnable(false);
		}

		StopAllCoroutines();
		streamImage.color = Color.red;

		buttonsList.SetActive(false);
		listCollider.SetActive(false);
		streamButton.SetActive(false);
		mainButton.SetActive(true);

		startPressed = false;
		controlsEnabled = false;

		broadcastManager.StopBroadcast();
	}

	public void CameraEnable()
	{
		isCameraEnabled = !isCameraEnabled;

		cameraOff.SetActive(!isCameraEnabled);
		cameraOn.SetActive(isCameraEnabled);

		broadcastManager.CameraEnable(isCameraEnabled);
	}

	public void MicEnable()
	{
		isMicEnabled = !isMicEnabled;

		micOff.SetActive(!isMicEnabled);
		micOn.SetActive(isMicEnabled);

		broadcastManager.MicEnable(isMicEnabled);
	}
}
