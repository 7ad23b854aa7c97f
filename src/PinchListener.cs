/*
 * Tracks a two-point pinch on this object: pointer down records the pointer id, and each Update
 * pairs that pointer with a second touch or, while LeftAlt is held, with its mirror image around
 * the object's screen center. The first paired frame stores the starting separation and fires
 * OnStarted, later frames fire OnUpdate with half the change, and losing the pinch after an update
 * fires OnFinished.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class PinchListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public bool IsPinching { get; private set; }

	public event Action OnStarted;
	public event Action<Vector2> OnUpdate;
	public event Action<Vector2> OnFinished;

	[Inject] private UIManager uiManager;

	private int? touchPointerId;
	private Vector2? initialDiff;
	private Vector2? secondTouch;
	private Vector2? delta;

	private void Awake()
	{
		DependencyInjector.Inject(this);
	}

	private Texture2D debugTexture;

	private Texture2D DebugTexture
	{
		get
		{
			if (debugTexture == null)
			{
				debugTexture = new Texture2D(1, 1);
				debugTexture.SetPixel(0, 0, Color.white);
			}
			return debugTexture;
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		touchPointerId = eventData.pointerId;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		touchPointerId = default(int?);
	}

	private void PinchDropped()
	{
		// OnFinished fires only if at least one OnUpdate delta was computed after the start.
		if (initialDiff != null && delta != null)
			OnFinished.Fire(delta.Value);
		delta = default(Vector2?);
		initialDiff = default(Vector2?);
	}

	private void Update()
	{
		IsPinching = false;
		if (!touchPointerId.HasValue)
		{
			PinchDropped();
			return;
		}

		var pointerData = uiManager.InputModule.GetPointerData(touchPointerId.Value);
		if (pointerData == null)
		{
			PinchDropped();
			return;
		}

		if (Input.touchCount < 2 && !Input.GetKey(KeyCode.LeftAlt))
		{
			PinchDropped();
			return;
		}
		IsPinching = true;
		var firstTouch = pointerData.position;
		secondTouch = Vector2.zero;

		if (Input.GetKey(KeyCode.LeftAlt))
		{
			var center = RectTransformUtility.WorldToScreenPoint(uiManager.Camera, transform.position);
			// With LeftAlt the pointer is reflected through the object's center, so dragging away
			// from it widens the pinch.
			secondTouch = 2 * center - pointerData.position;
		}
		if (Input.touchCount >= 2)
		{
			// A real second touch overrides the emulated one; it is whichever touch is not the
			// tracked pointer.
			var touch = Input.touches[0].fingerId == touchPointerId.Value ? Input.touches[1] : Input.touches[0];
			secondTouch = touch.position;
		}
		if (initialDiff == null)
		{
			initialDiff = (firstTouch - secondTouch.Value).Abs();
			OnStarted.Fire();
		}
		else
		{
			var curDiff = (firstTouch - secondTouch.Value).Abs();
			// Separation is per-axis absolute distance: going from (100, 40) to (160, 40) gives a
			// delta of (30, 0).
			delta = (curDiff - initialDiff) / 2;
			OnUpdate.Fire(delta.Value);
		}
	}
}
