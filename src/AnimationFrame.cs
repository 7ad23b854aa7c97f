using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One clip of a legacy Animation, played from its start to its end. While it plays, the clip's
/// time moves on by each frame's time until it reaches the clip's length; the owner sets the
/// animation at Awake. A frame with no clip is empty: it ends as soon as it plays.
/// </summary>
[Serializable]
public class AnimationFrame
{
    public AnimationClip clip;

    [NonSerialized]
    public Animation animation;

    private bool playing;

    public bool IsPlaying
    {
        get { return playing; }
    }

    public void Play()
    {
        if (clip == null)
        {
            return;
        }
        GetState();
        animation.Play(clip.name);
        playing = true;
    }

    /// <summary>
    /// Ends when the clip reaches its end or when Stop or Cancel is called meanwhile.
    /// </summary>
    public IEnumerator PlayWait()
    {
        Play();
        while (playing)
        {
            yield return null;
            if (!playing)
            {
                break;
            }
            var state = GetState();
            state.time = Mathf.Min(state.time + Time.deltaTime * state.speed, clip.length);
            animation.Sample();
            if (state.time >= clip.length)
            {
                playing = false;
                state.enabled = false;
            }
        }
    }

    public void SampleStart()
    {
        Sample(0f);
    }

    public void SampleEnd()
    {
        Sample(clip == null ? 0f : clip.length);
    }

    public void Stop()
    {
        playing = false;
        if (clip != null)
        {
            animation.Stop(clip.name);
        }
    }

    /// <summary>
    /// Unlike Stop, also puts the clip back to its first pose.
    /// </summary>
    public void Cancel()
    {
        Stop();
        SampleStart();
    }

    // The clip joins the animation under its own name the first time it is used.
    private AnimationState GetState()
    {
        if (animation[clip.name] == null)
        {
            animation.AddClip(clip, clip.name);
        }
        return animation[clip.name];
    }

    private void Sample(float time)
    {
        if (clip == null)
        {
            return;
        }
        var state = GetState();
        var wasEnabled = state.enabled;
        state.enabled = true;
        state.weight = 1f;
        state.time = time;
        animation.Sample();
        state.enabled = wasEnabled;
    }
}
