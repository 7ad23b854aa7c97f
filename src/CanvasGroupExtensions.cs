using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class CanvasGroupExtensions
{
    private static readonly Dictionary<CanvasGroup, KeyValuePair<MonoBehaviour, Coroutine>> fades =
        new Dictionary<CanvasGroup, KeyValuePair<MonoBehaviour, Coroutine>>();

    // Sets alpha to from, waits delay, then fades to to over duration in unscaled time and calls
    // the callback. It runs on a MonoBehaviour of the group's object (or of a parent); a new fade
    // of the same group stops the previous one, whose callback is then never called.
    public static void CrossFadeAlpha(this CanvasGroup group, float from, float to, float duration, float delay = 0f, Action callback = null)
    {
        KeyValuePair<MonoBehaviour, Coroutine> running;
        if (fades.TryGetValue(group, out running))
        {
            fades.Remove(group);
            if (running.Key != null)
            {
                running.Key.StopCoroutine(running.Value);
            }
        }
        group.alpha = from;
        var runner = group.GetComponentInParent<MonoBehaviour>();
        if (runner == null || !runner.gameObject.activeInHierarchy || (duration <= 0f && delay <= 0f))
        {
            group.alpha = to;
            callback.Fire();
            return;
        }
        var coroutine = runner.StartCoroutine(Fade(group, from, to, duration, delay, callback));
        fades[group] = new KeyValuePair<MonoBehaviour, Coroutine>(runner, coroutine);
    }

    private static IEnumerator Fade(CanvasGroup group, float from, float to, float duration, float delay, Action callback)
    {
        for (float waited = 0f; waited < delay; waited += Time.unscaledDeltaTime)
        {
            yield return null;
        }
        for (float time = 0f; time < duration; time += Time.unscaledDeltaTime)
        {
            group.alpha = Mathf.Lerp(from, to, time / duration);
            yield return null;
        }
        group.alpha = to;
        fades.Remove(group);
        callback.Fire();
    }
}
