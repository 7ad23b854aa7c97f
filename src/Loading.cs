/*
 * Runs a loading overlay shown either as a default fade (fadeIn and fadeOut AutoColor animations)
 * or as custom content instantiated from a prefab path under customContentRoot and animated by a
 * Planimator with optional "show" and "hide" states. Each show and hide path first stops the
 * running fades and the Planimator. Hide batches its callbacks in hidingNow: the first call
 * snapshots OnEachHide plus its own callback, calls made during that hide are appended, and
 * OnHidden fires them all once. The custom hide runs only when a "hide" state exists; otherwise
 * the default fade-out plays.
 */
using System;
using EVTELIX;
using UnityEngine;

public class Loading : MonoBehaviour
{
    [Inject]
    UIAssetManager assetManager;

    [SerializeField]
    AutoColor fadeIn;
    [SerializeField]
    AutoColor fadeOut;

    [SerializeField]
    RectTransform customContentRoot;
    /// <summary>
    /// Planimator on the current custom content, or null; a non-null value also makes Shown true
    /// and lets ClearCustomContent act.
    /// </summary>
    Planimator customPlanimator;

    public bool Shown
    {
        get
        {
            return fadeIn.gameObject.activeInHierarchy || customPlanimator != null;
        }
    }

    public event Action OnEachHide;
    /// <summary>
    /// Non-null only while a hide is running; later Hide calls add their callbacks here instead of
    /// starting a second hide.
    /// </summary>
    event Action hidingNow;

    void Awake()
    {
        DependencyInjector.Inject(this);

        // The overlay object itself stays active while both presentations start hidden, so Shown
        // is false until a show call.
        gameObject.SetActive(true);
        fadeIn.gameObject.SetActive(false);
        customContentRoot.gameObject.SetActive(false);
    }

    public void ShowDefault(Action onDone = null)
    {
        StopAllAnimations();

        fadeIn.gameObject.SetActive(true);
        // Sample(0) rewinds the fade so that a replay starts from its first frame.
        fadeIn.Sample(0);
        fadeIn.Play(onDone);
    }
    public void Hide(Action onDone = null)
    {
        if (!Shown)
        {
            onDone.Fire();
            return;
        }

        if (hidingNow != null)
        {
            hidingNow += onDone;
            return;
        }

        hidingNow = OnEachHide;
        hidingNow += onDone;

        StopAllAnimations();

        if (customPlanimator != null && customPlanimator.ContainsState("hide"))
        {
            HideCustom(OnHidden);
        }
        else
        {
            HideDefault(OnHidden);
        }
    }
    void OnHidden()
    {
        // hidingNow is cleared before firing, so a callback that calls Hide again starts a fresh
        // hide instead of joining the one that just finished.
        var onDone = hidingNow;
        hidingNow = null;

        onDone.Fire();
    }
    void HideDefault(Action onDone)
    {
        StopAllAnimations();

        fadeOut.gameObject.SetActive(true);
        fadeOut.Play(() =>
        {
            fadeOut.gameObject.SetActive(false);
            onDone.Fire();
        });
    }

    public void ShowCustomIfNeeded(string path, Action onShown = null)
    {
        // Anything already shown, default or custom, is kept and the callback fires immediately.
        if (Shown)
        {
            onShown.Fire();
        }
        else
        {
            ShowCustom(path, onShown);
        }
    }
    public void ShowLoadingTips(Action onShown = null)
    {
        ShowCustomIfNeeded("Loading-Tips", onShown);
    }
    public void ShowCustom(string path, Action onShown = null)
    {
        ShowCustom<RectTransform>(path, onShown);
    }
    public TCustomLoading ShowCustom<TCustomLoading>(string path, Action onShown = null) where TCustomLoading : Component
    {
        ClearCustomContent();
        StopAllAnimations();

        customContentRoot.gameObject.SetActive(true);
        var el = assetManager.InstantiatePrefab<TCustomLoading>(path, customContentRoot, null, true);

        customPlanimator = el.gameObject.GetComponent<Planimator>();

        // Without a "show" state the content appears at once and onShown fires straight away.
        if (customPlanimator != null && customPlanimator.ContainsState("show"))
        {
            customPlanimator.Sample("show", 0);
            customPlanimator.Play("show", onShown);
        }
        else
        {
            onShown.Fire();
        }

        return el;
    }
    void HideCustom(Action onDone)
    {
        StopAllAnimations();

        customContentRoot.gameObject.SetActive(true);
        if (customPlanimator != null && customPlanimator.ContainsState("hide"))
        {
            // Content is destroyed and the root deactivated only when the hide animation
            // completes, so it stays on screen while animating.
            customPlanimator.Play("hide", () =>
            {
                ClearCustomContent();
                customContentRoot.gameObject.SetActive(false);
                onDone.Fire();
            });
        }
        else
        {
            ClearCustomContent();
            customContentRoot.gameObject.SetActive(false);
            onDone.Fire();
        }
    }

    void StopAllAnimations()
    {
        if (fadeIn.Running)
        {
            fadeIn.Stop();
        }
        if (fadeOut.Running)
        {
            fadeOut.Stop();
        }
        if (customPlanimator != null && customPlanimator.enabled)
        {
            customPlanimator.Stop();
        }
    }
    void ClearCustomContent()
    {
        // Children are destroyed only while a Planimator is tracked; dropping the reference
        // afterwards makes Shown stop counting custom content.
        if (customPlanimator != null)
        {
            customContentRoot.DestroyChildren();
            customPlanimator = null;
        }
    }
}
