using UnityEngine;

/// <summary>
/// Camera effect that fades the screen to a colour over fadeInTime, or back to clear.
/// </summary>
public class ScreenFade : MonoBehaviour {

	public float fadeInTime = 1f;
	public Color fadeColor = Color.black;

	private float from;
	private float to;
	private float elapsed;

	/// <summary>
	/// Strength of the fade, from 0 (clear) to 1 (fadeColor).
	/// </summary>
	public float Amount { get; private set; }

	/// <summary>
	/// Fades to fadeColor, or back to clear when fade is false.
	/// </summary>
	public void StartEffect(bool fade = true) {
		from = Amount;
		to = fade ? 1f : 0f;
		elapsed = 0f;
		enabled = true;
	}

	public void StartUnfadeEffect() {
		StartEffect(false);
	}

	private void Update() {
		elapsed += Time.unscaledDeltaTime;
		Amount = fadeInTime > 0f ? Mathf.Lerp(from, to, elapsed / fadeInTime) : to;
		if(Amount == to) {
			enabled = false;
		}
	}
}
