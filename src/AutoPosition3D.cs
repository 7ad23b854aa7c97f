/*
 * Animates this object's world position between From and To. A separate curve per axis reshapes
 * the progress value before each component is interpolated, so x, y and z can follow different
 * easings.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class AutoPosition3D : AutoAnimation
{
  [SerializeField]
  public Vector3 From;

  [SerializeField]
  public Vector3 To;

  [SerializeField]
  private AnimationCurve xCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  [SerializeField]
  private AnimationCurve yCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  [SerializeField]
  private AnimationCurve zCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

  protected override void Apply(float curveVal)
  {
    Vector3 displacement = new Vector3()
                         {
                             x = LerpUnclamped(From.x, To.x, xCurve.Evaluate(curveVal)), 
                             y = LerpUnclamped(From.y, To.y, yCurve.Evaluate(curveVal)), 
                             z = LerpUnclamped(From.z, To.z, zCurve.Evaluate(curveVal))
                         };

    // Writes transform.position, so From and To are world-space coordinates, matching what
    // StartFromCurrentValue and EndFromCurrentValue capture.
    transform.position = displacement;
  }

  public override void StartFromCurrentValue()
  {
    From = transform.position;
  }

  public override void CurrentValueFromStart()
  {
    transform.position = From;
  }

  public override void EndFromCurrentValue()
  {
    To = transform.position;
  }

  public override void CurrentValueFromEnd()
  {
    transform.position = To;
  }
}
