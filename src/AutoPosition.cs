/*
 * Animates a RectTransform's anchoredPosition between two points, driven by the inherited
 * AutoAnimation through Apply. Each axis has its own curve that reshapes the progress value before
 * interpolation, so x and y can ease differently. The target defaults to the object's own
 * RectTransform unless Init supplies one. The editor preview hooks save and restore the position
 * around a test run.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class AutoPosition : AutoAnimation
{

  [HideInInspector]
  private RectTransform target;

  [SerializeField]
  private Vector2 from;

  [SerializeField]
  private Vector2 to;

  [SerializeField]
  private AnimationCurve xCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  [SerializeField]
  private AnimationCurve yCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  private Vector2 editorStartAnimPos;

  public Vector2 From { get { return from; } }

  public Vector2 To { get { return to; } }

  private RectTransform Target
  {

    get
    {
      // Resolved lazily, so Init can point the animation at another RectTransform before first
      // use.
      if (target == null)
        target = GetComponent<RectTransform>();
      return target;
    }

  }

  public void Init(RectTransform target, Vector2 from, Vector2 to)
  {
    this.target = target;
    this.from = from;
    this.to = to;
  }

  public void Init(RectTransform target, Vector2 from, Vector2 to, float time)
  {
    this.target = target;
    this.from = from;
    this.to = to;
    this.time = time;
  }

  public void InitWorldPositions(Transform from, Transform to)
  {

    // Moves the target to each world position in turn and reads back the anchoredPosition that
    // produces it, converting world points into this target's anchored space. The original
    // position is restored afterwards.
    var backup = Target.anchoredPosition;

    Target.position = from.position;
    this.from = Target.anchoredPosition;

    Target.position = to.position;
    this.to = Target.anchoredPosition;
    Target.anchoredPosition = backup;

  }

  public override void StartFromCurrentValue()
  {
    from = Target.anchoredPosition;
  }

  public override void CurrentValueFromStart()
  {
    Target.anchoredPosition = from;
  }

  public override void EndFromCurrentValue()
  {
    to = Target.anchoredPosition;
  }

  public override void CurrentValueFromEnd()
  {
    Target.anchoredPosition = to;
  }

  public override void Editor_StartAnimation()
  {
    editorStartAnimPos = Target.anchoredPosition;
    base.Editor_StartAnimation();
  }

  public override void Editor_StopAnimation()
  {
    base.Editor_StopAnimation();
    Target.anchoredPosition = editorStartAnimPos;
  }

  protected override void Apply(float curveVal)
  {
    var displacement = new Vector2()
    {
      x = LerpUnclamped(from.x, to.x, xCurve.Evaluate(curveVal)),
      y = LerpUnclamped(from.y, to.y, yCurve.Evaluate(curveVal))
    };

    Target.anchoredPosition = displacement;
  }

}
