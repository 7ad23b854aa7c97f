using UnityEngine;

/// <summary>
/// Plays interface sounds one-shot at the audio listener, at the game's sound volume.
/// </summary>
public static class AudioTools
{
	private static AudioSource source;

	/// <summary>
	/// Full volume while sound is on in the options, silent otherwise.
	/// </summary>
	public static float SoundVolume
	{
		get { return Options.IsSoundEnabled ? 1f : 0f; }
	}

	public static void PlaySound(AudioClip clip, float volume, float pitch)
	{
		volume *= SoundVolume;
		if (clip == null || volume <= 0.01f)
			return;

		if (source == null)
		{
			var listener = Object.FindObjectOfType<AudioListener>();
			var host = listener != null ? listener.gameObject : new GameObject("AudioTools", typeof(AudioListener));
			source = host.GetComponent<AudioSource>();
			if (source == null)
				source = host.AddComponent<AudioSource>();
		}
		source.PlayOneShot(clip, volume);
	}
}
