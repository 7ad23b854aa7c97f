using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills a slider from an origin point towards its handle, on whichever side of the origin the
/// value lies.
/// </summary>
public class SliderDirectionFill : MonoBehaviour
{
	[SerializeField]
	private Slider slider;

	[SerializeField]
	private RectTransform fillRect;

	[SerializeField]
	[Range(0f, 1f)]
	private float origin;

	private void Awake()
	{
		slider.onValueChanged.AddListener(delegate
		{
			Resize();
		});
	}

	public void Resize()
	{
		float value = slider.normalizedValue;
		fillRect.anchorMin = new Vector2(Mathf.Min(origin, value), 0f);
		fillRect.anchorMax = new Vector2(Mathf.Max(origin, value), 1f);
		fillRect.offsetMin = Vector2.zero;
		fillRect.offsetMax = Vector2.zero;
	}
}
