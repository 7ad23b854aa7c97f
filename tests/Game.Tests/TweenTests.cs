/*
 * Tests for tween and auto-animation components, which reset a simulated engine loop, advance it
 * by set seconds, and check values and finish callbacks in between.
 */
using NGUIExtensions.Tweens;
using UnityEngine;
using Xunit;

public class TweenTests
{
    [Fact]
    public void FillAmountTweenMovesOverItsDurationFromTheValueAtBegin()
    {
        EngineLoop.Reset();
        var go = new GameObject("bar");
        var sprite = go.AddComponent<UISprite>();
        sprite.fillAmount = 0.2f;
        bool finished = false;
        var tween = TweenSpriteFillAmount.Begin(go, 1f, 1f);
        tween.SetOnFinished(() => finished = true);
        // The start value is read from the sprite when the tween begins, here 0.2.
        Assert.Equal(0.2f, tween.from);

        EngineLoop.Run(0.5f);
        // Halfway through the one-second run from 0.2 to 1, the wide range accepts any value that
        // has moved but not arrived.
        Assert.InRange(sprite.fillAmount, 0.3f, 0.9f);
        Assert.False(finished);

        EngineLoop.Run(1f);
        Assert.Equal(1f, sprite.fillAmount, 4);
        Assert.True(finished);
    }

    [Fact]
    public void FillAmountTweenWithoutDurationSetsTheValueAtOnce()
    {
        EngineLoop.Reset();
        var sprite = new GameObject("bar").AddComponent<UISprite>();
        var tween = TweenSpriteFillAmount.Begin(sprite.gameObject, 0f, 0.75f);
        Assert.Equal(0.75f, sprite.fillAmount, 4);
        // With zero duration the target is applied at once and the tween is left disabled.
        Assert.False(tween.enabled);
    }

    // A delayed animation that does not run on start waits its delay from each Play, the first and a second.
    [Fact]
    public void AutoAnimationWaitsItsDelayFromEachPlay()
    {
        EngineLoop.Reset();
        var scale = new GameObject("scaled").AddComponent<AutoScale>();
        // runOnStart is not public, so reflection clears it; the two idle seconds then check that
        // nothing starts without Play.
        typeof(AutoAnimation).GetField("runOnStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(scale, false);
        scale.delay = 0.5f;
        scale.AnimTime = 0.5f;
        EngineLoop.Run(2f);

        for (int play = 0; play < 2; play++)
        {
            bool finished = false;
            scale.Play(() => finished = true);
            // 0.7 seconds falls within the 0.5 delay plus 0.5 animation; the next 0.5 brings the
            // total to 1.2, past the end.
            EngineLoop.Run(0.7f);
            Assert.False(finished);
            EngineLoop.Run(0.5f);
            Assert.True(finished);
        }
    }
}
