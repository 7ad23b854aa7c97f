/*
 * Shows a hidden holiday node, waits for a delay that shrinks as more nodes are finished, then
 * hides and destroys it unless it is clicked first. A click stops that timer and hands progress,
 * finished and completion callbacks to the holiday manager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HolidayQuestNode : MonoBehaviour
{
	const float maxWaitTime = 10f;
	const float minWaitTime = 1.5f;

	[Inject] HolidayManager holidayManager;
	[Inject] UIAssetManager assetManager;

	public string NodeTag;

	[SerializeField] AutoAnimation show;
	[SerializeField] AutoAnimation hide;

	Coroutine waitingCoroutine;

	bool clicked;

	void Awake()
	{
		DependencyInjector.Inject(this);

		show.Sample(0);

		// Destroy only takes effect at the end of the frame, so the return is what keeps the
		// button from being created.
		if (!holidayManager.CanShowNode(NodeTag))
		{
			Destroy(gameObject);
			return;
		}

		var button = assetManager.InstantiatePrefab<HolidayQuestButton>(
			"Holiday/Element-HolidayHiddenButton",
			transform);
		button.Init();
		// Stopping the timer and cancelling hide keep the node from hiding itself while the
		// manager handles the click.
		button.Button.onClick.AddListener(() =>
		{
			clicked = true;
			button.Button.interactable = false;
			if (waitingCoroutine != null)
			{
				StopCoroutine(waitingCoroutine);
			}
			hide.Cancel(false);
			holidayManager.OnNodeClicked(NodeTag, (progress, total) =>
			{
				button.ShowProgress(progress, total);
			}, results =>
			{
				button.ShowFinished(results);
			}, () => Destroy(gameObject));
		});

		holidayManager.NodeWasShown(NodeTag);
	}

	void OnEnable()
	{
		show.Play(() =>
		{
			// A click during the show animation skips the timer entirely.
			if (clicked)
			{
				return;
			}
			var finished = holidayManager.FinishedNodes;
			var total = holidayManager.TotalNodes;
			// Mathf.Lerp clamps percent to 0..1. With total 5, finished 0 waits 10 s, finished 2
			// gives 0.5 and waits 5.75 s, and finished 4 waits 1.5 s.
			var percent = (1f * finished) / (total - 1);

			var wait = Mathf.Lerp(maxWaitTime, minWaitTime, percent);
			waitingCoroutine = StartCoroutine(WaitDelay(wait));
		});
	}

	IEnumerator WaitDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		hide.Play(() => Destroy(gameObject));
	}

	void OnDisable()
	{
		Destroy(gameObject);
	}
}
