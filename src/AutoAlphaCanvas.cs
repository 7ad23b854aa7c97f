/*
 * Fades the alpha of the CanvasGroup on this object between two values. The timing loop inherited
 * from AutoAnimation calls Apply with each curve value. The four value-sync overrides copy alpha
 * into or out of the from and to fields. The editor overrides save alpha before a preview and put
 * it back afterward.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class AutoAlphaCanvas : AutoAnimation
{
    #region Fields

    [HideInInspector]
    public CanvasGroup target;

    [SerializeField]
    private float from;

    [SerializeField]
    private float to = 1;

    private float editorStartAnimAlpha;

    #endregion

    #region Properties

    /// <summary>
    /// The lazy lookup finds the component even when Apply or an editor call runs before anything
    /// else has assigned it.
    /// </summary>
    private CanvasGroup Target
    {
        get
        {
            if (target == null)
            {
                target = GetComponent<CanvasGroup>();
            }

            return target;
        }
    }

    public float From
    {
        get { return from; }
        set { from = value; }
    }
    public float To
    {
        get { return to; }
        set { to = value; }
    }
    /// <summary>
    /// Reads through Target, which fetches the CanvasGroup on first use.
    /// </summary>
    public float Current { get { return Target.alpha; } }

    #endregion

    #region Methods

    /// <summary>
    /// Overwrites the stored endpoints, so later plain Play calls reuse these values.
    /// </summary>
    public void Play(float from, float to, Action callback = null)
    {
        this.from = from;
        this.to = to;

        Play(callback);
    }

    #endregion

    #region Unity

    protected virtual void Awake()
    {
    }

    protected override void Apply(float curveVal)
    {
        // The blend is unclamped, so a curve that overshoots also overshoots alpha: from 0, to 1
        // and curve 1.2 passes 1.2 to the CanvasGroup.
        Target.alpha = LerpUnclamped(from, to, curveVal);
    }

    #endregion

    #region AutoAnimation

    public override void StartFromCurrentValue()
    {
        from = Target.alpha;
    }

    public override void CurrentValueFromStart()
    {
        Target.alpha = from;
    }

    public override void EndFromCurrentValue()
    {
        to = Target.alpha;
    }

    public override void CurrentValueFromEnd()
    {
        Target.alpha = to;
    }

    public override void Editor_StartAnimation()
    {
        editorStartAnimAlpha = Target.alpha;
        base.Editor_StartAnimation();
    }

    public override void Editor_StopAnimation()
    {
        base.Editor_StopAnimation();
        // The restore must come after the base call, because Stop runs a final Apply that would
        // otherwise leave the end alpha in place.
        Target.alpha = editorStartAnimAlpha;
    }

    #endregion
}
