/*
 * Tests TweenSpriteFillAmount on a UISprite, with time driven by EngineLoop. A tween with a
 * duration must start from the sprite's current fillAmount, be partway along at half time, and
 * fire its finish callback only at the end. A zero-duration tween must set the target immediately
 * and leave itself disabled.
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
        // The from value is taken from the sprite's current 0.2, not passed in.
        var tween = TweenSpriteFillAmount.Begin(go, 1f, 1f);
        tween.SetOnFinished(() => finished = true);
        Assert.Equal(0.2f, tween.from);

        EngineLoop.Run(0.5f);
        // The range 0.3 to 0.9 brackets the linear midpoint 0.2 + 0.5 × 0.8 = 0.6.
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
        Assert.False(tween.enabled);
    }
}
