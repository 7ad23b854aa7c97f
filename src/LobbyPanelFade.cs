/*
 * Fades a canvas group in as a scroll view nears its home page, makes it interactive only at full
 * opacity, and can deactivate it when fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyPanelFade : MonoBehaviour
{
	[SerializeField]
	private ScrollRect scrollRect;

	[SerializeField]
	private CanvasGroup canvasGroup;

	[SerializeField]
	private bool disableOnZeroAlpha;

	private ScrollSnapRect snapRect;

	[SerializeField]
	private int homePageIdx = 2; 

	private void Start()
	{
		canvasGroup.alpha = 0.0f;
		snapRect = scrollRect.GetComponent<ScrollSnapRect>();
	}

	private void Update()
	{
		// With homePageIdx 2 and 5 pages, alpha stays 0 up to x = 0.3 and rises linearly to 1 at x
		// = 0.4.
		canvasGroup.alpha = Mathf.Clamp01((scrollRect.normalizedPosition.x - (homePageIdx - 0.5f) / snapRect.PagesCount) * snapRect.PagesCount * 2f);
		canvasGroup.interactable = MathfUtils.EqualsByEpsilon(canvasGroup.alpha, 1.0f);

		if (disableOnZeroAlpha)
		{
			var isActive = !MathfUtils.EqualsByEpsilon(canvasGroup.alpha, 0.0f);
			if (canvasGroup.gameObject.activeSelf != isActive)
			{
				canvasGroup.gameObject.SetActive(isActive);
			}
		}
	}
}
