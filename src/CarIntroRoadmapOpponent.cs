/*
 * Shows one opponent card in the roadmap list: its car thumbnail, brand logo, rank and class icon,
 * plus a cross mark that animates in once the opponent is beaten. The owning list calls Init once
 * per card and drives its width through ScaleUp and ScaleDown, reading Scaling to know when a
 * width tween is still running.
 */
using System.Collections;
using EVTELIX;
using UnityEngine;

public class CarIntroRoadmapOpponent : QuickGettersMonoBehaviour {

    [Inject]
    private Settings settings;

    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private UITexture carThumbnailTexture;
    [SerializeField]
    private UITexture brandLogoTexture;
    [SerializeField]
    private UILabel carRankLabel;
    [SerializeField]
    private UISprite carClassSprite;
    [SerializeField]
    private UIWidget crossMarkWidget;
    [SerializeField]
    private UIWidget crossMarkShadowWidget;

    /// <summary>
    /// Holds the last width tween started, so Scaling reports whether it is still running.
    /// </summary>
    private TweenWidth tweenWidth;

    public bool Scaling {
        get { return tweenWidth != null && tweenWidth.enabled; }
    }

    /// <summary>
    /// Injection runs here, so Init must come before any use of settings. Both marks start hidden,
    /// and the car data is looked up by the opponent's CarId.
    /// </summary>
    public void Init(GameEventOpponentModel model) {
        DependencyInjector.Inject(this);

        crossMarkWidget.alpha = 0;
        crossMarkShadowWidget.alpha = 0;

        var car = settings.Cars[model.CarId];
        carThumbnailTexture.mainTexture = carAssetManager.GetCarThumbnail(car);

        brandLogoTexture.mainTexture = carAssetManager.GetBrandLogo(car.BrandName);
        carRankLabel.text = model.PotentialRank.ToString("0");

        carClassSprite.spriteName = car.CarClassTier.GetIconName();
    }

    /// <summary>
    /// 380 is the selected card's width, matching the width the list sets on its initial selection;
    /// 280 is the normal width, and each tween starts only when the width is not already there.
    /// </summary>
    public void ScaleUp() {
        if (Widget.width < 380) {
            tweenWidth = TweenWidth.Begin(Widget,
                CarIntroRoadmapOpponentsList.DefaultCarIntroAnimationsDuration,
                380);
        }
    }

    public void ScaleDown() {
        if (Widget.width > 280) {
            tweenWidth = TweenWidth.Begin(Widget,
                CarIntroRoadmapOpponentsList.DefaultCarIntroAnimationsDuration,
                280);
        }
    }

    /// <summary>
    /// Skipped when the mark is already visible. A zero or negative duration becomes the absolute
    /// value, or the default duration if that is zero. The mark shrinks from 3x scale to 1x while
    /// fading in, and the coroutine ends a frame after the scale tween finishes.
    /// </summary>
    public IEnumerator PlayCrossAnimation(float duration = 0) {
        if (!crossMarkWidget.isVisible) {
            duration = Mathf.Abs(duration);
            if (duration.EqualsByEpsilon(0)) {
                duration = CarIntroRoadmapOpponentsList.DefaultCarIntroAnimationsDuration;
            }
            crossMarkWidget.cachedTransform.localScale = new Vector3(3, 3, 1);
            TweenAlpha.Begin(crossMarkWidget.gameObject, duration, 1, 0);
            bool finished = false;
            var tween = TweenScale.Begin(crossMarkWidget.gameObject, duration, Vector3.one);
            tween.SetOneShotOnFinished(() => { finished = true; });
            while (!finished) {
                yield return null;
            }
        }
        yield return null;
    }

    /// <summary>
    /// Fades the shadow in to 0.7 alpha only if it is not already visible.
    /// </summary>
    public void PlayShadowAnimation() {
        if (!crossMarkShadowWidget.isVisible) {
            TweenAlpha.Begin(crossMarkShadowWidget.gameObject, CarIntroRoadmapOpponentsList.DefaultCarIntroAnimationsDuration, 0.7f, 0);
        }
    }

    /// <summary>
    /// Sets both marks at once with no tween, for opponents already beaten before the list was
    /// shown.
    /// </summary>
    public void ShowPassedMarks() {
        crossMarkWidget.alpha = 1;
        crossMarkShadowWidget.alpha = 0.7f;
    }
}
