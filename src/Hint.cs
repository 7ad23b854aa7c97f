/*
 * Fades a hint in and, unless dontHide is set, out again after hideDelay. One AutoAlphaCanvas is
 * reused in both directions by swapping the endpoints saved in Awake.
 */
using System.Collections;
using UnityEngine;

public class Hint : MonoBehaviour {

  [SerializeField]
  private AutoAlphaCanvas anim;

  [SerializeField]
  private bool dontHide;

  [SerializeField]
  private float hideDelay;

  private State state = State.Hidden;

  private float animFrom;

  private float animTo;

  private void Awake()
  {
    anim.target.alpha = 0f;
    animFrom = anim.From;
    animTo = anim.To;
  }

  public void Show()
  {
    // Ignored while any fade runs, including a hide in progress.
    if (anim.Running || state == State.Shown)
      return;
    state = State.Shown;
    anim.Play(animFrom, animTo, () => StartCoroutine(WaitAndHide()));
  }

  public void Hide()
  {
    // state becomes Hidden only when the reverse fade completes, so calling Hide during that fade
    // restarts it.
    if (state == State.Hidden)
      return;
    if (anim.Running)
      anim.Cancel(false);
    anim.Play(animTo, animFrom, () => state = State.Hidden);
  }

  private IEnumerator WaitAndHide()
  {
    if (dontHide)
      yield break;
    yield return new WaitForSeconds(hideDelay);
    Hide();
  }

  private enum State
  {
    Hidden,
    Shown,
  }
  
}
