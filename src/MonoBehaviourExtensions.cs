using System;
using System.Collections;
using UnityEngine;

public static class MonoBehaviourExtensions
{
    private const float STABLE_FRAME_TIME = 1f / 20f;
    private const int STABLE_FRAMES = 3;
    private const int STRICT_STABLE_FRAMES = 10;
    private const float MAX_STABILIZE_WAIT = 2f;
    private const float STRICT_MAX_STABILIZE_WAIT = 5f;

    public static Coroutine WaitDelay(this MonoBehaviour behaviour, float delay, Action action)
    {
        return behaviour.StartCoroutine(DelayRoutine(delay, action));
    }

    private static IEnumerator DelayRoutine(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action.Fire();
    }

    // Runs the action once some frames in a row have come quickly enough (3, or 10 when strict),
    // or after at most 2 (strict: 5) seconds, so heavy work does not land on slow frames.
    public static Coroutine WaitFrameRateStabilized(this MonoBehaviour behaviour, Action action, bool strict = false)
    {
        return behaviour.StartCoroutine(StabilizeRoutine(action, strict ? STRICT_STABLE_FRAMES : STABLE_FRAMES,
            strict ? STRICT_MAX_STABILIZE_WAIT : MAX_STABILIZE_WAIT));
    }

    private static IEnumerator StabilizeRoutine(Action action, int framesNeeded, float maxWait)
    {
        float waited = 0f;
        int stableFrames = 0;
        while (stableFrames < framesNeeded && waited < maxWait)
        {
            yield return null;
            waited += Time.unscaledDeltaTime;
            stableFrames = Time.unscaledDeltaTime <= STABLE_FRAME_TIME ? stableFrames + 1 : 0;
        }
        action.Fire();
    }
}
