/*
 * Snap works out, along one axis in world space, how far the content must move for a target to
 * line up with the viewport. It clamps that shift so the content still covers the view. It then
 * either moves the content at once or hands start and end points to Update, which eases between
 * them over snapTime. lastTarget and lastAnchor remember the last request so that Align can repeat
 * it after a layout change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scroll list that moves its content so that a chosen element sits at the centre or at the
/// start or end of the visible area, at once or over snapTime.
/// </summary>
public class SnapList : MonoBehaviour
{
	public enum SelectType
	{
		SnapImmediate,
		RunAnimation
	}

	private enum Anchor
	{
		Min,
		Center,
		Max
	}

	[SerializeField]
	private ScrollRect scroll;
	[SerializeField]
	private bool horizontal = true;
	[SerializeField]
	private float snapTime = 0.25f;

	private RectTransform lastTarget;
	private Anchor lastAnchor;
	private Vector3 animStart;
	private Vector3 animEnd;
	/// <summary>
	/// A value below zero means no animation is running, and Update then does nothing.
	/// </summary>
	private float animTime = -1f;
	private Action<SnapList> onSnapped;

	public ScrollRect Scroll
	{
		get { return scroll; }
	}

	public RectTransform ContentRoot
	{
		get { return scroll.content; }
	}

	public RectTransform Rect
	{
		get { return (RectTransform)transform; }
	}

	public bool IsHorizontal
	{
		get { return horizontal; }
	}

	private RectTransform Viewport
	{
		// With no viewport assigned, the scroll rect's own transform is taken as the visible area.
		get { return scroll.viewport != null ? scroll.viewport : (RectTransform)scroll.transform; }
	}

	public void RemoveContent()
	{
		ContentRoot.DestroyChildren();
		ContentRoot.anchoredPosition = Vector2.zero;
		// Forgetting the target makes a later Align only keep the content in view.
		lastTarget = null;
		animTime = -1f;
	}

	// Rebuilds the layout and snaps again to the last target, or keeps the content inside the view.
	public void Align(bool animated = true)
	{
		LayoutRebuilder.ForceRebuildLayoutImmediate(ContentRoot);
		Snap(lastTarget != null ? lastTarget : ContentRoot, lastTarget != null ? lastAnchor : Anchor.Min,
			animated ? SelectType.RunAnimation : SelectType.SnapImmediate, null);
	}

	public void SnapCenter(RectTransform target, SelectType type = SelectType.SnapImmediate, Action<SnapList> onDone = null)
	{
		Snap(target, Anchor.Center, type, onDone);
	}

	public void SnapCenter(int index, SelectType type = SelectType.SnapImmediate, Action<SnapList> onDone = null)
	{
		Snap(Child(index), Anchor.Center, type, onDone);
	}

	public void SnapToMinBound(RectTransform target, SelectType type = SelectType.SnapImmediate, Action<SnapList> onDone = null)
	{
		Snap(target, Anchor.Min, type, onDone);
	}

	public void SnapToMinBound(int index, SelectType type = SelectType.SnapImmediate, Action<SnapList> onDone = null)
	{
		Snap(Child(index), Anchor.Min, type, onDone);
	}

	public void SnapToMaxBound(RectTransform target, SelectType type = SelectType.SnapImmediate, Action<SnapList> onDone = null)
	{
		Snap(target, Anchor.Max, type, onDone);
	}

	private RectTransform Child(int index)
	{
		// An index out of range falls back to the content root, which Snap treats as no target and
		// only clamps.
		return index >= 0 && index < ContentRoot.childCount ? (RectTransform)ContentRoot.GetChild(index) : ContentRoot;
	}

	// The list starts at the left when horizontal and at the top when vertical.
	private void Snap(RectTransform target, Anchor anchor, SelectType type, Action<SnapList> onDone)
	{
		if (target == null)
		{
			target = ContentRoot;
		}
		// The content root itself is not remembered, so a later Align goes back to plain clamping.
		lastTarget = target == ContentRoot ? null : target;
		lastAnchor = anchor;
		var view = Viewport.GetWorldBounds();
		var item = target.GetWorldBounds();
		var content = ContentRoot.GetWorldBounds();
		var axis = horizontal ? 0 : 1;
		// Vertical lists run top down, so the sign flips which world edge counts as the list's
		// start.
		var sign = horizontal ? 1f : -1f;
		float shift;
		if (anchor == Anchor.Center)
		{
			shift = view.center[axis] - item.center[axis];
		}
		else if ((anchor == Anchor.Min) == (sign > 0))
		{
			// Min on a horizontal list, or Max on a vertical one, lines up the lower world edges
			// (left or bottom); the other two cases line up the upper edges.
			shift = view.min[axis] - item.min[axis];
		}
		else
		{
			shift = view.max[axis] - item.max[axis];
		}
		// Content larger than the view keeps covering it; smaller content stays at the start.
		if (content.size[axis] > view.size[axis])
		{
			// The clamp keeps the content's edges outside the view's edges. E.g. view x 0..100 and
			// content 0..300 allow shifts from -200 to 0; centring an item at 250..300 needs -225,
			// which is held at -200 so the content ends flush with the view's right edge.
			shift = Mathf.Clamp(shift, view.max[axis] - content.max[axis], view.min[axis] - content.min[axis]);
		}
		else
		{
			// Content no larger than the view is pinned to the left or the top whatever the
			// target.
			shift = sign > 0 ? view.min[axis] - content.min[axis] : view.max[axis] - content.max[axis];
		}
		var end = ContentRoot.position;
		end[axis] += shift;
		// Stopping the scroll rect's inertia keeps it from carrying the content away from the
		// snapped place.
		scroll.velocity = Vector2.zero;
		// Animation needs a positive snapTime and an active component, since Update would not run
		// otherwise; any other case snaps at once and calls onDone straight away.
		if (type == SelectType.RunAnimation && snapTime > 0f && isActiveAndEnabled)
		{
			animStart = ContentRoot.position;
			animEnd = end;
			animTime = 0f;
			onSnapped = onDone;
			return;
		}
		animTime = -1f;
		ContentRoot.position = end;
		if (onDone != null)
		{
			onDone(this);
		}
	}

	private void Update()
	{
		if (animTime < 0f)
		{
			return;
		}
		animTime += Time.deltaTime;
		var t = Mathf.Clamp01(animTime / snapTime);
		// SmoothStep eases the motion in and out instead of moving at constant speed.
		ContentRoot.position = Vector3.Lerp(animStart, animEnd, Mathf.SmoothStep(0f, 1f, t));
		if (t < 1f)
		{
			return;
		}
		animTime = -1f;
		// The callback is cleared before it is called, so it fires once and a new snap started
		// inside it keeps its own callback.
		var done = onSnapped;
		onSnapped = null;
		if (done != null)
		{
			done(this);
		}
	}
}
