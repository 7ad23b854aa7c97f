/*
 * Lets the user move and resize one on-screen control inside a draggable area and saves the result
 * into its DriftControlSetup. Init places the rect from the stored setup and hooks the edge
 * handles. Body drags and edge drags both work from the stored rect plus the total pointer
 * movement since the press. The stored rect changes only on end of drag or edge release, through
 * WriteControlRect. Every change raises OnRectUpdated so the owner can recheck overlaps and call
 * MarkIntersected or MarkNotIntersected.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Client.Thrift.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ControlEditor : MonoBehaviour, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
	[Inject] private SpriteManager spriteManager;
	[Inject] private UIManager uiManager;
	
	[SerializeField] private Image background;
	[SerializeField] private Image frame;
	[SerializeField] private Image image;
	[SerializeField] private Text nameTxt;
	[SerializeField] private RectTransform rect;
	
	[SerializeField] private List<EdgeControl> edgeControls;

	[Header("Color Indicators")] 
	[SerializeField] private Color intersectColor;
	[SerializeField] private Color normalColor;
	[SerializeField] private Color frameSelectedColor;
	[SerializeField] private Color frameIntersectedColor;

	[Header("Sounds")] 
	[SerializeField] private AudioClip dragSound;
	[SerializeField] private AudioClip dropSound;
	[SerializeField] private Vector2 minSize = new Vector2(100, 100);
	
	[SerializeField] private float pitch = 1f;
	[SerializeField] private float volume = 1f;

	public RectTransform RectTransform => rect;
	/// <summary>
	/// The stored Position is in reference-resolution units. For example, with a reference
	/// resolution of 1920×1080, a pivot of (0.5, 0.5) and a stored position of (960, 540), the
	/// anchored position is (0, 0). WriteControlRect does the reverse.
	/// </summary>
	Vector2 StoredAnchoredPosition => (Vector2)controlSetup.Rect.Position - Vector2.Scale(uiManager.CanvasScaler.referenceResolution, rect.pivot);

	public Action OnRectUpdated;

	private DriftControlSetup controlSetup;
	private RectTransform draggableArea;
	private bool selected = false;

	public void Init(DriftControlSetup controlSetup, RectTransform draggableArea)
	{
		DependencyInjector.Inject(this);
		
		this.controlSetup = controlSetup;
		this.draggableArea = draggableArea;
		image.sprite = spriteManager.GetDriftControlIcon(controlSetup.Control);
		nameTxt.text = controlSetup.Control.ToString().Localize();

		rect.anchoredPosition = StoredAnchoredPosition;
		rect.sizeDelta = controlSetup.Rect.Size;

		for (int i = 0; i < edgeControls.Count; i++)
		{
			var edgeControl = edgeControls[i];
            // The per-iteration local is captured, so each handle's listeners receive their own
            // EdgeControl.
            edgeControl.EventTrigger.AddListener(EventTriggerType.Drag, arg => OnEdgeDrag(arg, edgeControl));
			edgeControl.EventTrigger.AddListener(EventTriggerType.PointerDown, OnEdgePointerDown);
			edgeControl.EventTrigger.AddListener(EventTriggerType.PointerUp, arg => OnEdgePointerUp(arg, edgeControl));
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		// The delta is measured from the press point, not from the previous frame. The position is
		// therefore stored position plus total movement, and nothing builds up until
		// WriteControlRect saves it.
		var delta = ScreenDeltaToRectDelta(eventData);
		rect.anchoredPosition = StoredAnchoredPosition + delta;
		draggableArea.EncloseMove(rect);
		OnRectUpdated.CallIfValid();
		PlayDragSound();
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		// Applies the final pointer position before saving it.
		OnDrag(eventData);
		WriteControlRect();
		AudioTools.PlaySound(dropSound, volume, pitch);
	}

	#region IPointerDownHandler implementation

	public void OnPointerDown(PointerEventData eventData)
	{
		selected = true;
		OnRectUpdated.CallIfValid();
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		selected = false;
		OnRectUpdated.CallIfValid();
	}
	#endregion

	public void MarkNotIntersected()
	{
		background.color = normalColor;
		// The frame is visible only while the control is selected.
		frame.color = (selected) ? frameSelectedColor : Color.clear;
	}
	public void MarkIntersected()
	{
		background.color = intersectColor;
		frame.color = (selected) ? frameIntersectedColor : Color.clear;
	}

	#region EdgePointersImplementation
	private void OnEdgePointerDown(BaseEventData arg)
	{
		selected = true;
		OnRectUpdated.CallIfValid();
	}

	private void OnEdgeDrag(BaseEventData arg0, EdgeControl control)
	{
		var eventData = (PointerEventData)arg0;
		var delta = ScreenDeltaToRectDelta(eventData);

		// GrowDirection chooses which axes and which sign of the pointer movement change the size.
		Vector2 sizeDelta = Vector2.Scale(delta, control.GrowDirection);
		Vector2 sizeAfterChange = controlSetup.Rect.Size + sizeDelta;
		sizeAfterChange.x = Mathf.Clamp(sizeAfterChange.x, minSize.x, draggableArea.sizeDelta.x);
		sizeAfterChange.y = Mathf.Clamp(sizeAfterChange.y, minSize.y, draggableArea.sizeDelta.y);
		// The delta is recomputed after clamping, so the position shift matches the size that was
		// actually applied.
		sizeDelta = sizeAfterChange - controlSetup.Rect.Size;

		rect.sizeDelta = sizeAfterChange;
		// Shifting the center by half the size change along MoveDirection makes the rect grow
		// toward the dragged edge. For example, a width gain of 40 moves the center 20.
		rect.anchoredPosition = StoredAnchoredPosition + Vector2.Scale(sizeDelta / 2, control.MoveDirection);

		// Any overflow past the area is negative. It is converted to local space and both shrinks
		// the size and shifts the center by half.
		var adjustment = ShrinkToFit(draggableArea, rect);
		if (adjustment != Vector2.zero)
		{
			Vector2 localAdjustment = rect.InverseTransformVector(adjustment);
			rect.sizeDelta += localAdjustment;
			rect.anchoredPosition += Vector2.Scale(localAdjustment / 2, control.MoveDirection);
		}

		OnRectUpdated.CallIfValid();
		PlayDragSound();
	}
	
	/// <summary>
	/// Returns a world-space vector whose components are zero or negative: how far the element
	/// sticks out past the bounds. For example, if the element's min x lies 5 below the bounds and
	/// its max x lies 10 beyond them, the x component is -15.
	/// </summary>
	private Vector2 ShrinkToFit(RectTransform bounds, RectTransform element)
	{
		var adjustment = Vector2.zero;
		var boundsMinMax = bounds.GetWorldBounds();
		var elementMinMax = element.GetWorldBounds();

		if (!boundsMinMax.Contains(elementMinMax.min))
		{
			adjustment = (elementMinMax.min - boundsMinMax.min);
			adjustment.x = (adjustment.x < 0) ? adjustment.x : 0;
			adjustment.y = (adjustment.y < 0) ? adjustment.y : 0;
		}

		if (!boundsMinMax.Contains(elementMinMax.max))
		{
			Vector2 adjus = (boundsMinMax.max - elementMinMax.max);
			adjus.x = (adjus.x < 0) ? adjus.x : 0;
			adjus.y = (adjus.y < 0) ? adjus.y : 0;
			adjustment += adjus;
		}

		return adjustment;
	}

	private void OnEdgePointerUp(BaseEventData arg, EdgeControl control)
	{
		selected = false;
		// Reapplies the last edge drag so the saved rect matches the final pointer position.
		OnEdgeDrag(arg, control);
		WriteControlRect();
		OnRectUpdated.CallIfValid();
		AudioTools.PlaySound(dropSound, volume, pitch);
	}

	#endregion

	/// <summary>
	/// Converts the anchored rect back to reference-resolution space and clamps both corners into
	/// [1, resolution−1] before saving the center and size. At 1920 wide, a min x of -30 becomes 1.
	/// </summary>
	private void WriteControlRect()
	{
		var refResolution = uiManager.CanvasScaler.referenceResolution;
		Vector2 localPosition = rect.anchoredPosition + Vector2.Scale(refResolution, rect.pivot);
		var rectBounds = new Bounds(localPosition, rect.sizeDelta);
		var min = rectBounds.min;
		var max = rectBounds.max;
		min.x = Mathf.Clamp(rectBounds.min.x, 1, refResolution.x - 1);
		min.y = Mathf.Clamp(rectBounds.min.y, 1, refResolution.y - 1);
		max.x = Mathf.Clamp(rectBounds.max.x, 1, refResolution.x - 1);
		max.y = Mathf.Clamp(rectBounds.max.y, 1, refResolution.y - 1);
		rectBounds.min = min;
		rectBounds.max = max;
		controlSetup.Rect.Position.Copy(rectBounds.center);
		controlSetup.Rect.Size.Copy(rectBounds.size);
	}

	/// <summary>
	/// Both points are in this rect's local space, so the difference is in the same units as
	/// sizeDelta and anchoredPosition.
	/// </summary>
	private Vector2 ScreenDeltaToRectDelta(PointerEventData eventData)
	{
		Vector2 localPointPressPosition;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.pressPosition, uiManager.Camera, out localPointPressPosition);

		Vector2 localPointPosition;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, uiManager.Camera, out localPointPosition);

		Vector2 delta = localPointPosition - localPointPressPosition;
		return delta;
	}

	private void PlayDragSound()
	{
		AudioTools.PlaySound(dragSound, volume, pitch);
	}

	/// <summary>
	/// One resize handle. MoveDirection sets how the center follows the size change.
	/// </summary>
	[Serializable]
	public class EdgeControl
	{
		public EventTrigger EventTrigger;
		public Vector2 GrowDirection;
		public Vector2 MoveDirection;
	}
}
