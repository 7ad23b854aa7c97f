/*
 * Animates the SpriteRect of a MeshImage on the same object by interpolating between two Rect
 * values, fetching the MeshImage lazily on first use. The editor preview stores the rect before a
 * test run and writes it back once the base hook has stopped the preview.
 */
using UnityEngine;

public class AutoUV : AutoAnimation
{
  [SerializeField]
  private Rect from;

  [SerializeField]
  private Rect to;

  private MeshImage target;

  private Rect editorStartAnim;

  private MeshImage Target
  {
    get
    {
      if (target == null)
        target = GetComponent<MeshImage>();
      return target;
    }
  }

  protected override void Apply(float curveVal)
  {
    Target.SpriteRect = LerpUnclamped(from, to, curveVal);
  }

  public override void StartFromCurrentValue()
  {
    from = Target.SpriteRect;
  }

  public override void CurrentValueFromStart()
  {
    Target.SpriteRect = from;
  }

  public override void EndFromCurrentValue()
  {
    to = Target.SpriteRect;
  }

  public override void CurrentValueFromEnd()
  {
    Target.SpriteRect = to;
  }

  public override void Editor_StartAnimation()
  {
    editorStartAnim = Target.SpriteRect;
    base.Editor_StartAnimation();
  }

  public override void Editor_StopAnimation()
  {
    base.Editor_StopAnimation();
    Target.SpriteRect = editorStartAnim;
  }
}
