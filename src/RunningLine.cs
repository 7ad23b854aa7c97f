/*
 * Scrolls the children of a layout panel behind a mask as an endless ticker. Run clears inactive
 * children, clones the content until it can fill the mask, caches each child's RectTransform and,
 * when content is at least as long as the mask, calls SnapRectMin on the mask. Update then moves
 * the panel by distancePerSecond at up to updatesCountSec steps per second, faster while pressed,
 * and CheckSwap moves the leading child that has left the mask to the far end, offsetting the
 * panel so visible items do not jump. CheckSwap does nothing until Run has filled the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class RunningLine : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private Vector2 distancePerSecond;
	[SerializeField]
	private HorizontalOrVerticalLayoutGroup targetPanel;
	[SerializeField]
	private RectTransform mask;
	[SerializeField]
	private bool runOnStart;
	[SerializeField]
	private CloningMode cloningMode;

	[Range(1, 60)]
	[SerializeField]
	private int updatesCountSec = 60;

	private float lastUpdate = -1;
	private float nextUpdate = -1;

	public enum CloningMode
	{
		CloneToRun = 0,
		OnlyWhenContentIsWider = 1
	}

	/// <summary>
	/// Content moving left or up, from a negative x or positive y, makes the first child the one
	/// that leaves the mask.
	/// </summary>
	private bool LeftOrUp { get { return distancePerSecond.x < 0 || distancePerSecond.y > 0; } }

	private Vector2 AxisSensor
	{
		get
		{
			// Any nonzero x makes the scroll horizontal; only a zero x gives vertical.
			return MathfUtils.EqualsByEpsilon(distancePerSecond.x, 0) ? Vector2.up : Vector2.right;
		}
	}
	private bool onHold;
	[SerializeField]
	private float holdSpeedUp = 15;

	private Dictionary<Transform, RectTransform> childrenCache;

	private RectTransform root;

	public RectTransform ContentRoot
	{
		get
		{
			if (root == null)
				root = targetPanel.GetComponent<RectTransform>();
			return root;
		}
	}

	public bool ContentIsWider
	{
		get
		{
			// Only the size along the moving axis is compared; Update pauses while content is
			// shorter than the mask.
			var con = Vector2.Scale(ContentRoot.rect.size, AxisSensor).magnitude;
			var mas = Vector2.Scale(mask.rect.size, AxisSensor).magnitude;
			return con >= mas;
		}
	}

	private void Start()
	{
		if (runOnStart)
			Run();
	}

	public void RemoveContent()
	{
		ContentRoot.DestroyChildren();
		ContentRoot.anchoredPosition = Vector2.zero;
	}

	public void Run()
	{

		ResetTimers();
		DestroyInactiveObjects();
		ExpandContentIfNeeded();
		// The cache lets CheckSwap look up RectTransforms without GetComponent; children added
		// after Run are not in it.
		childrenCache = new Dictionary<Transform, RectTransform>(ContentRoot.childCount);
		for (int i = 0; i < ContentRoot.childCount; i++)
		{
			childrenCache[ContentRoot.GetChild(i)] = ContentRoot.GetChild(i).GetComponent<RectTransform>();
		}

        if (ContentIsWider)
		    mask.SnapRectMin(ContentRoot, AxisSensor);
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		onHold = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		onHold = false;
	}

	private void ResetTimers()
	{
		nextUpdate = -1;
		lastUpdate = Time.time;
	}

	private void DestroyInactiveObjects()
	{
		// Children are collected first because destroying while enumerating the transform would
		// change the sequence; DestroyImmediate removes them before the layout measurements that
		// follow.
		var children = new List<GameObject>();
		foreach (Transform cont in ContentRoot.transform)
		{
			if (!cont.gameObject.activeSelf) children.Add(cont.gameObject);
		}
		foreach (GameObject g in children)
		{
			DestroyImmediate(g);
		}
	}

	private void ExpandContentIfNeeded()
	{
		// Forces a layout pass so the rect sizes below reflect the current children.
		Canvas.ForceUpdateCanvases();

		if (cloningMode == CloningMode.OnlyWhenContentIsWider)
		{
			// Widths are compared here: content 300 with 3 children (average 100) in a mask of 500
			// gives 300 < 400, so nothing is cloned.
			if (ContentRoot.rect.width < mask.rect.width - ContentRoot.rect.width / ContentRoot.transform.childCount)
				return;
		}

		var isWideByX = distancePerSecond.x.Equals(0) || ContentRoot.rect.width >= 2 * mask.rect.width;
		var isWideByY = distancePerSecond.y.Equals(0) || ContentRoot.rect.height >= 2 * mask.rect.height;
		var all = ContentRoot.GetChildrenWithAllocations(child => child.gameObject.activeSelf);

		// More than two active children and at least twice the mask on each moving axis means no
		// clones are needed.
		if (all.Count > 2 && isWideByX && isWideByY) return;

		var neededCount = 2;

		if (!distancePerSecond.x.Equals(0))
		{
			var scale = ContentRoot.rect.width + targetPanel.spacing;
			// Example: mask 500, content 200 and spacing 10 give scale 210 and floor(1000 / 210) =
			// 4; a single child instead uses ceil(500 / 210) + 1 = 4.
			var fitCount = Mathf.FloorToInt(2 * mask.rect.width / scale);
			if (all.Count == 1)
			{
				fitCount = Mathf.CeilToInt(mask.rect.width / scale) + 1;
			}
			neededCount = Mathf.Max(fitCount, neededCount);
		}
		if (!distancePerSecond.y.Equals(0))
		{
			var scale = ContentRoot.rect.height + targetPanel.spacing;
			var fitCount = Mathf.FloorToInt(2 * mask.rect.height / scale);
			if (all.Count == 1)
			{
				fitCount = Mathf.CeilToInt(mask.rect.height / scale) + 1;
			}
			neededCount = Mathf.Max(neededCount, fitCount);
		}

		// One set already exists, so the count becomes the number of extra copies, e.g. 4 becomes
		// 3.
		neededCount--;

		for (int i = 0; i < neededCount; i++)
		{
			// Each pass clones the children gathered before the loop, so copies are not copied
			// again.
			foreach (Transform child in all)
			{
				var clone = Instantiate(child);
				var rect = clone.GetComponent<RectTransform>();
				// Parenting without keeping world position, then copying localScale, gives the
				// clone the same local layout as its source.
				rect.SetParent(ContentRoot, false);
				rect.localScale = child.localScale;
			}
		}
	}

	private void Update()
	{
		if (Time.time <= nextUpdate || !ContentIsWider) return;

		// Distance is elapsed time times speed, so scroll speed does not depend on
		// updatesCountSec.
		Vector2 delta = (Time.time - lastUpdate) * distancePerSecond;

		if (onHold)
			delta *= holdSpeedUp;

		ContentRoot.anchoredPosition += delta;

		nextUpdate = Time.time + 1.0f / updatesCountSec;
		lastUpdate = Time.time;

		CheckSwap();
	}

	public void CheckSwap()
	{
		if (childrenCache == null || ContentRoot.transform.childCount == 0) return;

		var rect = mask.rect;
		var min = mask.TransformPoint(new Vector3(rect.xMin, rect.yMin, 0));
		var max = mask.TransformPoint(new Vector3(rect.xMax, rect.yMax, 0));
		// Bounds are built from world-space corners so mask and child compare regardless of their
		// parents.
		var maskBounds = new Bounds((min + max) / 2, max - min);

		var target = ContentRoot.GetChild(LeftOrUp ? 0 : ContentRoot.childCount - 1);
		var targetRtran = childrenCache[target];

		rect = targetRtran.rect;
		min = target.TransformPoint(new Vector3(rect.xMin, rect.yMin, 0));
		max = target.TransformPoint(new Vector3(rect.xMax, rect.yMax, 0));
		var targetBounds = new Bounds((min + max) / 2, max - min);

		if (maskBounds.Intersects(targetBounds)) return;
		var sensor = AxisSensor;
		Vector3 diff = (Vector2) (targetBounds.center - maskBounds.center);
		diff.Scale(sensor);
		Vector3 diffMaxDistance = (maskBounds.size + targetBounds.size) / 2;
		diffMaxDistance.Scale(sensor);

		// The child must be at least the sum of both half sizes away along the scroll axis before
		// it is moved.
		if (diff.magnitude < diffMaxDistance.magnitude)
			return;

		// The neighbour of the leaving child is measured before and after the reorder, and its
		// layout shift is undone on the panel so nothing visible moves.
		var target0 = ContentRoot.GetChild(LeftOrUp ? 1 : ContentRoot.childCount - 2);
		var target0Rtran = childrenCache[target0];
		var target0Pos = target0Rtran.anchoredPosition;

		target.SetSiblingIndex(LeftOrUp ? ContentRoot.childCount - 1 : 0);
		Canvas.ForceUpdateCanvases();
		var offset = target0Rtran.anchoredPosition - target0Pos;
		ContentRoot.anchoredPosition -= offset;
		// Timers restart so the next step measures time from the swap.
		ResetTimers();
	}
}
