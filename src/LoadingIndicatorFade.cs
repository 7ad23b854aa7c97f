using System;
using UnityEngine;

/// <summary>
/// A loading indicator over the car: fades in to cover a car change and out once the new car is
/// shown; the callback runs when the fade has finished.
/// </summary>
public class LoadingIndicatorFade : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup canvasGroup;

	[SerializeField]
	private float fadeTime = 0.3f;

	private float from;
	private float to;
	private float elapsed;
	private Action onFaded;

	private void Awake()
	{
		enabled = false;
	}

	/// <summary>
	/// Shows the indicator when show is true, hides it otherwise; without animation at once.
	/// </summary>
	public void Fade(bool animated, bool show = false, Action callback = null)
	{
		from = canvasGroup.alpha;
		to = show ? 1f : 0f;
		elapsed = 0f;
		onFaded = callback;
		canvasGroup.blocksRaycasts = show;
		if (!animated || fadeTime <= 0f)
		{
			Finish();
			return;
		}
		enabled = true;
	}

	private void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		canvasGroup.alpha = Mathf.Lerp(from, to, elapsed / fadeTime);
		if (elapsed >= fadeTime)
		{
			Finish();
		}
	}

	private void Finish()
	{
		canvasGroup.alpha = to;
		enabled = false;
		var callback = onFaded;
		onFaded = null;
		callback.Fire();
	}
}
