using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Drag strip scene: start points, finish checker, camera controllers following the player's
/// car, the intro cut scene and the finish animation.
/// </summary>
public class DragRaceEnvironment : RaceEnvironment
{
	public Transform startPoint;
	public Transform startPointOpponent;
	public FinishCheckerOnTick finishChecker;

	[SerializeField] private Behaviour[] cameraControllers = new Behaviour[0];
	[SerializeField] private Transform[] cameraAnchors = new Transform[0];
	[SerializeField] private GameObject lightProbes;
	[SerializeField] private GameObject introCamera;
	[SerializeField] private float introTime = 4f;
	[SerializeField] private GameObject finishAnimation;
	/// <summary>
	/// Cars closer than this (m) at the finish make a photo finish.
	/// </summary>
	[SerializeField] private float photoFinishDistance = 1f;

	private Coroutine intro;

	public new CarDragRace PlayerCar
	{
		get { return (CarDragRace)base.PlayerCar; }
		set { base.PlayerCar = value; }
	}

	public DragPlayerController PlayerController { get; set; }
	public CarRace OpponentCar { get; set; }
	public FullPlayerStatistics PlayerStatistics { get; set; }

	public bool IsPhotoFinish
	{
		get
		{
			return PlayerCar != null && OpponentCar != null
				&& Mathf.Abs(PlayerCar.TrackPosition - OpponentCar.TrackPosition) < photoFinishDistance;
		}
	}

	public void ApplyLightprobes()
	{
		if (lightProbes != null)
			lightProbes.SetActive(true);
	}

	/// <summary>
	/// Camera anchors ride on the player's car body, keeping their place relative to it.
	/// </summary>
	public void InitCameraControllerAnchors()
	{
		foreach (var anchor in cameraAnchors)
		{
			if (anchor != null)
				anchor.SetParent(PlayerCar.Geometry.BodyLocator, true);
		}
	}

	public void EnableCameraControllers()
	{
		SetCameraControllers(true);
	}

	private void SetCameraControllers(bool enable)
	{
		foreach (var controller in cameraControllers)
		{
			if (controller != null)
				controller.enabled = enable;
		}
	}

	public void PlayIntro(Action onEnd)
	{
		StopIntro();
		if (introCamera != null)
			introCamera.SetActive(true);
		intro = StartCoroutine(Intro(onEnd));
	}

	private IEnumerator Intro(Action onEnd)
	{
		yield return new WaitForSeconds(introTime);
		intro = null;
		if (onEnd != null)
			onEnd();
	}

	public void StopIntro()
	{
		if (intro != null)
		{
			StopCoroutine(intro);
			intro = null;
		}
		if (introCamera != null)
			introCamera.SetActive(false);
	}

	public void PlayFinishAnim()
	{
		if (finishAnimation != null)
			finishAnimation.SetActive(true);
	}

	/// <summary>
	/// Stops the camera work and removes the opponent's car; the player's car is left to the race.
	/// </summary>
	public void ClearRaceScene()
	{
		StopIntro();
		SetCameraControllers(false);
		foreach (var anchor in cameraAnchors)
		{
			if (anchor != null)
				anchor.SetParent(transform, true);
		}
		if (OpponentCar != null)
			OpponentCar.DestroyCar();
		if (finishAnimation != null)
			finishAnimation.SetActive(false);
		if (lightProbes != null)
			lightProbes.SetActive(false);
		OpponentCar = null;
		PlayerCar = null;
	}
}
