using UnityEngine;

/// <summary>
/// Engine, starter and gear sounds of a car; copied from the physics prefab onto the car.
/// The engine volume follows the engine load each frame.
/// </summary>
public class CarSound : MonoBehaviour
{
	[SerializeField] private AudioClip startClip;
	[SerializeField] private AudioClip engineClip;
	[SerializeField] private AudioClip gearClip;
	[SerializeField] private float idleVolume = 0.4f;
	[SerializeField] private float fadeOutTime = 2f;

	private AudioSource startSource;
	private AudioSource engineSource;
	private AudioSource gearSource;
	private CarBase car;
	private float fade = 1f;
	private bool fading;

	/// <summary>
	/// The engine is heard from the car's place in the scene (3D) or straight in the ears (2D).
	/// </summary>
	public bool Is3D { get; private set; }

	private AudioSource Source(ref AudioSource source, AudioClip clip, bool loop)
	{
		if (source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clip = clip;
			source.loop = loop;
		}
		return source;
	}

	private void PlayEngine()
	{
		car = car ?? GetComponent<CarBase>();
		fade = 1f;
		fading = false;
		var source = Source(ref engineSource, engineClip, true);
		if (!source.isPlaying)
			source.Play();
	}

	public void EngineSound2D()
	{
		Is3D = false;
		PlayEngine();
	}

	public void EngineSound3D()
	{
		Is3D = true;
		PlayEngine();
	}

	public void PlayGarageSound(bool on)
	{
		if (on)
		{
			Source(ref startSource, startClip, false).Play();
			EngineSound2D();
			return;
		}
		if (startSource != null)
			startSource.Stop();
		if (engineSource != null)
			engineSource.Stop();
	}

	public bool IsStartSoundPlaying()
	{
		return startSource != null && startSource.isPlaying;
	}

	public void PlayGearSound()
	{
		Source(ref gearSource, gearClip, false).Play();
	}

	public void FadeOut()
	{
		fading = true;
	}

	/// <summary>
	/// Sets the engine volume from the load (full with nitro), faded out after the finish.
	/// </summary>
	public void LateTickFull(bool nitro)
	{
		if (engineSource == null || car == null)
			return;
		if (fading)
			fade = Mathf.Max(0f, fade - Time.deltaTime / fadeOutTime);
		var load = nitro ? 1f : Mathf.Clamp01(car.Load);
		engineSource.volume = Mathf.Lerp(idleVolume, 1f, load) * fade;
	}
}
