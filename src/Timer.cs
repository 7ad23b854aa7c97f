/*
 * Init records the end time and texts, then either shows a fixed text at once or sets running,
 * after which Update calls UpdateTimer every frame. UpdateTimer rewrites the text only when the
 * whole number of seconds left changes. At zero it stops and fires onFinished a single time.
 * shownSeconds caches the last value shown, and -1 forces the next update to write.
 */
using System;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

// Counts down to an absolute server time in its text and calls back once when the time is up.
public class Timer : MonoBehaviour
{
    [Inject] private Settings settings;

    [SerializeField] private Text text;
    [SerializeField] private DateUtils.TimeFormat format = DateUtils.TimeFormat.DHMS;

    private int endTime;
    private Action onFinished;
    private string finishedText;
    private string alreadyFinishedText;
    private string prefix = string.Empty;
    private bool running;
    private int shownSeconds = -1;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    // A negative end time shows no countdown: the product's name when one is given, else nothing.
    public void Init(int endTime, Action onFinished = null, string finishedText = null, string alreadyFinishedText = null, string productId = null)
    {
        // Injection is repeated here so that Init works even when it is called before this
        // object's Awake.
        DependencyInjector.Inject(this);
        this.endTime = endTime;
        this.onFinished = onFinished;
        this.finishedText = finishedText;
        this.alreadyFinishedText = alreadyFinishedText;
        shownSeconds = -1;
        if (endTime < 0)
        {
            running = false;
            SetText(string.IsNullOrEmpty(productId) ? string.Empty : productId.Localize());
            return;
        }
        // An end time already past uses alreadyFinishedText only when one is given, and that path
        // fires no callback. Otherwise the timer runs and finishes on its first update, showing
        // finishedText or zero and firing the callback.
        if (endTime <= settings.CurrentServerTimestamp && alreadyFinishedText != null)
        {
            running = false;
            SetText(alreadyFinishedText);
            return;
        }
        running = true;
        UpdateTimer();
    }

    // The countdown shows after a fixed text (an info line's label), in the given format.
    public void Init(string prefix, int endTime, Action onFinished, DateUtils.TimeFormat timeFormat)
    {
        // The prefix stays for later calls to the other Init, which never resets it.
        this.prefix = prefix ?? string.Empty;
        format = timeFormat;
        Init(endTime, onFinished);
    }

    public void StopAndClear()
    {
        running = false;
        onFinished = null;
        shownSeconds = -1;
        SetText(string.Empty);
    }

    private void Update()
    {
        if (running)
        {
            UpdateTimer();
        }
    }

    private void UpdateTimer()
    {
        // Clamping at zero stops a late frame from showing negative time. E.g. end 1000 and server
        // time 998 show 2 seconds; at 1003 the display shows 0 and the callback fires.
        int left = Math.Max(0, endTime - settings.CurrentServerTimestamp);
        if (left != shownSeconds)
        {
            shownSeconds = left;
            // The prefix goes before the countdown but not before finishedText.
            SetText(left > 0 || finishedText == null ? prefix + left.FormatTime(format) : finishedText);
        }
        if (left == 0)
        {
            running = false;
            // The callback is cleared before it is called, so it runs once even if it calls Init
            // again.
            var callback = onFinished;
            onFinished = null;
            if (callback != null)
            {
                callback();
            }
        }
    }

    private void SetText(string value)
    {
        if (text != null)
        {
            text.text = value;
        }
    }
}
