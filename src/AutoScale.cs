/*
 * Animates the transform's localScale between from and to. A separate curve per axis reshapes the
 * progress value before each component is interpolated, so x can grow faster than y. The editor
 * preview saves the scale before a test run and restores it after the base stop hook runs.
 */
using UnityEngine;

public class AutoScale : AutoAnimation
{
  [HideInInspector]
  private Transform target;

  [SerializeField]
  private Vector3 from;

  [SerializeField]
  private Vector3 to;

  [SerializeField]
  private AnimationCurve xCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  [SerializeField]
  private AnimationCurve yCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  [SerializeField]
  private AnimationCurve zCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  private Vector3 editorStartAnimaScale;

  private Transform Target
  {
    get
    {
      if (target == null)
        target = transform;
      return target;
    }
  }

  public override void StartFromCurrentValue()
  {
    from = Target.localScale;
  }

  public override void CurrentValueFromStart()
  {
    Target.localScale = from;
  }

  public override void EndFromCurrentValue()
  {
    to = Target.localScale;
  }

  public override void CurrentValueFromEnd()
  {
    Target.localScale = to;
  }

  public override void Editor_StartAnimation()
  {
    editorStartAnimaScale = Target.localScale;
    base.Editor_StartAnimation();
  }

  public override void Editor_StopAnimation()
  {
    base.Editor_StopAnimation();
    Target.localScale = editorStartAnimaScale;
  }

  protected override void Apply(float curveVal)
  {
    // With the default linear 0 to 1 curves, every axis follows the progress value directly.
    var displacement = new Vector3()
    {
      x = LerpUnclamped(from.x, to.x, xCurve.Evaluate(curveVal)),
      y = LerpUnclamped(from.y, to.y, yCurve.Evaluate(curveVal)),
      z = LerpUnclamped(from.z, to.z, zCurve.Evaluate(curveVal))
    };

    Target.localScale = displacement;
  }
}
