using System;
using UnityEngine;
using UnityEngine.UI;
using Car = EVTELIX.Cars.Car;

/// <summary>
/// Loading indicator that shows the picture of the car being loaded.
/// </summary>
public class CarIconLoading : LoadingIndicatorFade
{
	[SerializeField]
	private RawImage carImage;

	[Inject]
	private CarAssetManager carAssetManager;

	public void Init(Car car)
	{
		DependencyInjector.Inject(this);
		carImage.texture = carAssetManager.GetCarThumbnail(car);
	}

	public void FadeIn(Action callback)
	{
		Fade(true, true, callback);
	}

	public void FadeOut(Action callback)
	{
		Fade(true, false, callback);
	}

	public void FadeInNow()
	{
		Fade(false, true);
	}

	public void FadeOutNow()
	{
		Fade(false);
	}
}
