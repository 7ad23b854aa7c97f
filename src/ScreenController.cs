/*
 * Runs a screen through a cycle from hidden to showing, shown, hiding and back to hidden, and
 * disposes it through the UI manager when closed. Showing and hiding play a ScreenAnimator when
 * the object has one, and otherwise fade the CanvasGroup alpha. Input is locked for the length of
 * each animation. The per-call events are fired once and then cleared. While a gamepad is present,
 * the focused selectable is saved on hide and restored on the next show.
 */
using System;
using System.Collections;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public abstract class ScreenController : MonoBehaviour {
    /// <summary>
    /// Length in seconds of the fallback alpha fade, used only when there is no ScreenAnimator.
    /// </summary>
    public const float DEFAULT_ANIMATION_DURATION = 0.2f;

    [Inject]
    protected UIManager uiManager;

    [Inject]
    protected Settings settings;

	[Inject]
	protected SystemTools systemTools;

    /// <summary>
    /// When true, showing this screen also hides a loading screen that is currently visible.
    /// </summary>
    public bool hideLoadingScreen = true;
    public TopPanel.TopPanelType topPanelType = TopPanel.TopPanelType.Normal;
    /// <summary>
    /// Restored as the gamepad focus on show, and overwritten with the current focus on hide.
    /// </summary>
    public Selectable SelectedItem;

	public Sprite topPanelCustomButtonIcon;
	public Button.ButtonClickedEvent topPanelCustomButtonEvent;

	public virtual bool HasTopPanelCustomButton {
		get { return topPanelCustomButtonIcon != null; }
	}

	public virtual bool TopPanelCustomButtonHightlighted {
		get { return false; }
	}

	public virtual int TopPanelCustomButtonNotificationCount {
		get { return 0; }
	}

    /// <summary>
    /// A new screen starts HIDDEN, so ShowScreen and CloseScreen are accepted, while HideScreen is
    /// rejected until the show completes.
    /// </summary>
    private State state = State.HIDDEN;
    private CanvasGroup canvasGroup;
    private ScreenAnimator screenAnimator;

    public bool Shown => state == State.SHOWN;
    public bool Animating => state == State.SHOWING || state == State.HIDING;

    /// <summary>
    /// FireAndClear sets each of these to null after firing it, so a handler added through
    /// ShowScreen, HideScreen or CloseScreen runs once.
    /// </summary>
    public event Action OnStarted;

    public event Action OnShown;
    public event Action OnHidden;

    public event Action OnClosed;
    public event Action OnBack;

    protected virtual void OnAwake ()
    {}

    protected virtual void OnStart ()
    {}

    protected virtual void OnShow ()
    {}

    protected virtual void OnHide ()
    {}

    protected virtual void OnClose ()
    {}

    protected virtual void Awake ()
    {
        // Injection runs first so the injected fields are already set when OnAwake runs in a
        // subclass.
        DependencyInjector.Inject(this);

        canvasGroup = GetComponent<CanvasGroup>();
        // The fallback fade and SetAlphaZero need a CanvasGroup, so one is added when the object
        // lacks it.
        if(canvasGroup == null)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }

        screenAnimator = GetComponent<ScreenAnimator> ();

        OnAwake();

        if (Options.Language.IsRightToLeft())
        {
            FixMultilineTexts();
        }
    }

    protected virtual void Start ()
    {
        // Samples the start of the show animation, or sets alpha to zero, so the screen stays
        // invisible until ShowScreen animates it in.
        SampleStart();
        FireAndClear(OnStart, ref OnStarted);
    }

    protected virtual void SampleStart ()
    {
        if (screenAnimator != null)
        {
            screenAnimator.SampleShowStart ();
        } else
        {
            SetAlphaZero();
        }
    }

    protected virtual void SetAlphaZero()
    {
        canvasGroup.alpha = 0f;
    }

    protected virtual void CrossFadeAlpha(float from, float to, Action callback)
    {
        canvasGroup.CrossFadeAlpha(from, to, DEFAULT_ANIMATION_DURATION, 0f, callback);
    }

    public virtual void OnBackPressed() {
        // The screen is closed first, and OnBack fires together with OnClosed once the close
        // completes.
        CloseScreen(OnBack);
    }

	public virtual void OnHardwareBackPressed() {
	    OnBackPressed();
	}

    public void ShowScreen(Action onShown)
    {
        // The handler is added before the state check, so if this show is rejected it stays
        // subscribed and runs on the next show that completes.
        OnShown += onShown;
        ShowScreen();
    }

    public void ShowScreen()
    {
        if (CheckState ("show", State.HIDDEN))
        {
            Show();
        }
    }

    public void HideScreen(Action onHidden)
    {
        OnHidden += onHidden;
        HideScreen();
    }

    public void HideScreen()
    {
        if (CheckState ("hide", State.SHOWN))
        {
            Hide();
        }
    }

    public void CloseScreen(Action onClosed)
    {
        OnClosed += onClosed;
        CloseScreen();
    }

    public void CloseScreen()
    {
        // Only HIDDEN or SHOWN is accepted, so a close during SHOWING or HIDING is refused. A
        // hidden screen is disposed at once, and a shown screen is hidden first.
        if (!CheckState ("close", State.HIDDEN, State.SHOWN))
        {
            return;
        }

        if (state == State.HIDDEN)
        {
            CloseScreenImmediate();
        }
        else
        {
            // This is subscribed before Hide because Hide can finish synchronously when a loading
            // screen is visible.
            OnHidden += CloseScreenImmediate;
            Hide();
        }
    }

    private void Show()
    {
        // The object is activated before the animation starts, and the input lock taken here is
        // released in OnShownAnimated.
        gameObject.SetActive(true);
        var inputLock = uiManager.LockInput();
        if(uiManager.IsLoadingShown() && hideLoadingScreen)
        {
            uiManager.Loading.Hide(null);
        }

        state = State.SHOWING;
        AnimateShow(() => OnShownAnimated(inputLock));
    }

    private void OnShownAnimated(UIManager.InputLock inputLock)
    {
        state = State.SHOWN;

        if (inputLock != null)
        {
            inputLock.Unlock();
        }

		FireAndClear(OnShow, ref OnShown);
        GamepadNavigationShown();
    }

    private void Hide()
    {
        // The gamepad focus is saved before anything else, while this screen's selectable is still
        // the focused one.
        GamepadNavigationHidden();
        // While a loading screen is up, the animation and the input lock are both skipped, and the
        // hide completes immediately.
        if (uiManager.IsLoadingShown())
        {
            OnHiddenAnimated(null);
            return;
        }

        state = State.HIDING;

        var inputLock = uiManager.LockInput();
        AnimateHide(() => OnHiddenAnimated(inputLock));
    }

    private void OnHiddenAnimated(UIManager.InputLock inputLock)
    {
        gameObject.SetActive(false);

        // The state becomes HIDDEN before the handlers fire, so a handler such as
        // CloseScreenImmediate sees the finished state.
        state = State.HIDDEN;

        if (inputLock != null)
        {
            inputLock.Unlock();
        }

        FireAndClear(OnHide, ref OnHidden);
    }

    private void CloseScreenImmediate()
    {
        // The result is ignored, so this check only logs when the state is unexpected.
        CheckState ("close immediate", State.SHOWN, State.HIDDEN);

        uiManager.DisposeScreen(this);

        FireAndClear(OnClose, ref OnClosed);
    }

    /// <summary>
    /// Rejects and logs in three cases: the object has been destroyed, the state is not one of the
    /// allowed ones, or the UI manager's active screen is animating, which may be this screen
    /// itself. For example, ShowScreen during HIDING fails the second test.
    /// </summary>
    private bool CheckState(string logAction, params State[] states)
    {
        if (this.IsNull())
        {
            Log.Error("Unable to " + logAction + " " + this + ", screen has been already destroyed");
            return false;
        }

        if (!states.Contains(state))
        {
            Log.Error("Unable to " + logAction + " " + name + ", screen is " + state);
            return false;
        }

        var active = uiManager.ActiveScreen;
        if (active != null && active.Animating)
        {
            Log.Error("Unable to " + logAction + " " + name + " while " + active + " is animating");
            return false;
        }

        return true;
    }

    protected virtual void AnimateShow(Action callback)
    {
        if (screenAnimator != null)
        {
			screenAnimator.Show (callback);
        } else
        {
			CrossFadeAlpha(0f, 1f, callback);
        }
    }

    protected virtual void AnimateHide(Action callback)
    {
        if (screenAnimator != null)
        {
			screenAnimator.Hide (callback);
        } else
        {
			CrossFadeAlpha(1f, 0f, callback);
        }
    }

    private void FireAndClear(Action method, ref Action screenEvent)
    {
        // The virtual hook runs before the subscribers, and the event is cleared last.
        method?.Invoke();

        screenEvent.Fire();
        screenEvent = null;
    }

	/// <summary>
	/// Focuses the first candidate that is interactable and has its own active flag set. For
	/// example, given a disabled button followed by an enabled OK button, the OK button gets focus.
	/// If no candidate matches, the focus is left unchanged.
	/// </summary>
	public void UpdateGamepadSelected(params Selectable[] candidates)
	{
		if(!systemTools.IsGamepadPresent())
		{
			return;
		}

        if(candidates == null)
        {
            return;
        }

        int i = 0;
        while(i < candidates.Length)
        {
            var candidate = candidates[i];
            if(candidate.interactable && candidate.gameObject.activeSelf)
            {
                UpdateGamepadSelected(candidate);
                return;
            }
            i++;
        }
	}

	public void UpdateGamepadSelected(Selectable s)
	{
		if (systemTools.IsGamepadPresent ()) {
			uiManager.InputModule.Selected = s;
		}
	}

    protected virtual void GamepadNavigationShown()
    {
		if(!systemTools.IsGamepadPresent()) {
        	return;
		}

		// A remembered item takes priority, and otherwise an existing focus is kept.
		if (SelectedItem != null) {
			uiManager.InputModule.Selected = SelectedItem;
		}
			
		if (uiManager.InputModule.Selected == null) {
			// When nothing is focused, the first child selectable whose navigation mode is not
			// None gets focus.
			uiManager.InputModule.Selected = GetComponentsInChildren<Selectable> ().GetFirstOrNull (arg => arg.navigation.mode != Navigation.Mode.None);
		}
	}

	protected virtual void GamepadNavigationHidden()
	{
		if (!systemTools.IsGamepadPresent()) {
			return;
		}

		SelectedItem = uiManager.InputModule.Selected;
	}

	protected virtual void FixMultilineTexts()
	{
		gameObject.FixMultilineTexts(true);
	}

    /// <summary>
    /// Must be run through StartCoroutine, and calls onDone after the delay has passed in scaled
    /// game time.
    /// </summary>
    protected IEnumerator Wait (float delay, Action onDone)
    {
        yield return new WaitForSeconds (delay);
        onDone.Fire();
    }

    private enum State
    {
        SHOWING,
        SHOWN,
        HIDING,
        HIDDEN
    }
}
