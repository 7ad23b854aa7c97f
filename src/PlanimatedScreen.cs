/*
 * Plays the Planimator states named by showAnimation and hideAnimation for a screen's show and
 * hide transitions. Whenever the Planimator lacks that state, it falls back to the
 * ScreenController behavior.
 */
using UnityEngine;

[RequireComponent(typeof(Planimator))]
public class PlanimatedScreen : ScreenController {

  protected Planimator Planimator;

  [SerializeField]
  protected string showAnimation = "show";

  [SerializeField]
  protected string hideAnimation = "hide";

  protected override void Awake()
  {
    base.Awake();
    Planimator = GetComponent<Planimator>();
    // Unless the loading overlay is up, the show animation is sampled at time 0 here, putting the
    // screen in its starting pose before it appears.
    if (!uiManager.IsLoadingShown())
      SampleStart();
  }

  protected override void SampleStart()
  {
    if (Planimator.ContainsState(showAnimation))
      Planimator.Sample(showAnimation, 0f);
    else
      base.SampleStart();
  }

  protected override void AnimateShow(System.Action callback)
  {
    if (Planimator.ContainsState(showAnimation))
      Planimator.Play(showAnimation, callback);
    else
      base.AnimateShow(callback);
  }

  protected override void AnimateHide(System.Action callback)
  {
    if (Planimator.ContainsState(hideAnimation))
      Planimator.Play(hideAnimation, callback);
    else
      base.AnimateHide(callback);
  }
}
