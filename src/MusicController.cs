using System.Collections;
using UnityEngine;

/// <summary>
/// Background music of a scene: plays when initialised if music is enabled in the options, can be
/// muted while another sound plays over it, and fades out before it is destroyed.
/// </summary>
public class MusicController : MonoBehaviour
{
	private const float FADE_DURATION = 1f;

	[SerializeField] private AudioSource source;

	private bool muted;

	public void Init()
	{
		if (source == null)
			source = GetComponent<AudioSource>();
		if (source == null)
			return;
		source.mute = muted || !Options.IsMusicEnabled;
		source.Play();
	}

	public void MuteMusic(bool mute)
	{
		muted = mute;
		if (source != null)
			source.mute = mute || !Options.IsMusicEnabled;
	}

	public void FadeInAndDestroy()
	{
		StartCoroutine(FadeAndDestroy());
	}

	private IEnumerator FadeAndDestroy()
	{
		if (source != null)
		{
			var startVolume = source.volume;
			for (var t = 0f; t < FADE_DURATION; t += Time.deltaTime)
			{
				source.volume = Mathf.Lerp(startVolume, 0f, t / FADE_DURATION);
				yield return null;
			}
			source.Stop();
		}
		Destroy(gameObject);
	}
}
