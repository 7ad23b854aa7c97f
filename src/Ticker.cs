/*
 * Shows a short-lived icon-and-text notice that plays a show animation, then an idle animation,
 * then a hide animation, raising OnShown and OnClosed along the way. The state field blocks new
 * Show or Close calls while a show or hide animation runs. Any input or a scene load ends the
 * notice early.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ticker : MonoBehaviour
{
	private enum State
	{
		Closed,
		Opening,
		OpenIdle,
		Closing,
	}
	
	[SerializeField] private Text text;
	[SerializeField] private Image image;
	
	[SerializeField] private UIAnimationLegacy showAnimation;
	[SerializeField] private UIAnimationLegacy idleAnimation;
	[SerializeField] private UIAnimationLegacy hideAnimation;
	
	private State state;
	private bool Animating => state == State.Opening || state == State.Closing;
	
	public Action<Ticker> OnClosed = a => { };
	public Action<Ticker> OnShown = a => { };

	private void Awake()
	{
		SceneManager.sceneLoaded += LevelLoaded;
	}
	private void OnDestroy()
	{
		SceneManager.sceneLoaded -= LevelLoaded;
	}

	public void Show(Sprite icon, string text)
	{
		// A call during Opening or Closing is dropped, not queued.
		if (Animating) return;
		CancelIdle();
		image.sprite = icon;
		this.text.text = text;
		state = State.Opening;
		gameObject.SetActive(true);
		showAnimation.SampleStart();
		showAnimation.Play(Shown);
	}
	public void Close()
	{
		if (Animating) return;
		CancelIdle();
		state = State.Closing;
		hideAnimation.Play(Hidden);
	}
	public void CloseImmidiate()
	{
		if (hideAnimation.IsPlaying) hideAnimation.Cancel();
		state = State.Closed;
		CancelIdle();
		Hidden();
	}

	private void CancelIdle()
	{
		if (idleAnimation.IsPlaying) idleAnimation.Cancel();
	}
	private void Shown()
	{
		state = State.OpenIdle;
		OnShown(this);
		// When the idle animation finishes it calls Close, so the notice dismisses itself.
		idleAnimation.Play(Close);
	}
	private void Hidden()
	{
		// An already inactive object is already hidden, so OnClosed is not raised a second time.
		if (this.IsNullOrInactive()) return;
		state = State.Closed;
		gameObject.SetActive(false);
		OnClosed(this);
	}
	
	private void LevelLoaded(Scene scene, LoadSceneMode mode)
	{
		Hidden();
	}
	
	private void Update()
	{
		if (InputWrapper.anyInput) Close();
	}
}
