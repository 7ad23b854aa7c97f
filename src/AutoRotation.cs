/*
 * Animates a transform's rotation by interpolating Euler angles between from and to and converting
 * the result with Quaternion.Euler, with no per-axis curves.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class AutoRotation : AutoAnimation
{
  [HideInInspector]
  private Transform target;

  [SerializeField]
  private Vector3 from;

  [SerializeField]
  private Vector3 to;

  private Vector3 editorStartRotate;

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
    from = Target.rotation.eulerAngles;
  }

  public override void CurrentValueFromStart()
  {
    Target.rotation = Quaternion.Euler(from);
  }

  public override void EndFromCurrentValue()
  {
    to = Target.rotation.eulerAngles;
  }

  public override void CurrentValueFromEnd()
  {
    Target.rotation = Quaternion.Euler(to);
  }

  public override void Editor_StartAnimation()
  {
    editorStartRotate = Target.rotation.eulerAngles;
    base.Editor_StartAnimation();
  }

  public override void Editor_StopAnimation()
  {
    base.Editor_StopAnimation();
    Target.rotation = Quaternion.Euler(editorStartRotate);
  }

  public void Init(Vector3 from, Vector3 to)
  {
    this.from = from;
    this.to = to;
  }

  /// <summary>
  /// The start angle is read from the target's rotation at this call, not when the animation plays.
  /// </summary>
  public void Init(Vector3 to)
  {
    from = Target.rotation.eulerAngles;
    this.to = to;
  }

  protected override void Apply(float curveVal)
  {
    // Interpolating angles rather than quaternions lets to = (0, 360, 0) describe a full turn from
    // (0, 0, 0). Captured eulerAngles fall in 0 to 360, so -90 is stored as 270.
    Vector3 displacement = LerpUnclamped(from, to, curveVal);
    Target.rotation = Quaternion.Euler(displacement);
  }
}
