/*
 * Shows the three suspension tutorial stages as overlay objects. Each stage is shown only while
 * the suspension manager still reports the tutorial as started and incomplete; otherwise every
 * stage is hidden. Each shown stage's number is stored on the manager. Stage 3 plays four
 * localized texts in a timed sequence, then tells the manager and the caller that the tutorial is
 * finished.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SuspensionTuningTutorialController : MonoBehaviour
{
	[InjectAttribute]
	private SuspensionManager suspensionManager;

	[SerializeField]
	private GameObject suspensionTutorialStage1;

	[SerializeField]
	private GameObject suspensionTutorialStage2;

	[SerializeField]
	private Transform tintWindowTransformStage2;

	[SerializeField]
	private GameObject suspensionTutorialStage3;

	[SerializeField]
	private Text tutorialTextStage3;

	[SerializeField]
	private GameObject tintTutorialStage3;

	[SerializeField]
	private GameObject downArrowStage3;

	[SerializeField]
	private GameObject upArrowStage3;

	private const float TIME_PER_SYMBOL = 0.1f;

	private void Awake()
	{
		DependencyInjector.Inject(this);
	}

	public void ShowTutorialStage1()
	{
		// Once the tutorial is no longer in progress, any stage request just clears the overlays.
		if (!suspensionManager.SuspensionTutorialStartedAndIncompleted)
		{
			HideAllStages();
			return;
		}
		suspensionTutorialStage1.SetActive(true);
		suspensionTutorialStage2.SetActive(false);
		suspensionTutorialStage3.SetActive(false);
		suspensionManager.CurrentSuspensionTutorialStage = 1;
	}

	public void ShowTutorialStage2(Vector3 tintWindowPosition)
	{
		if (!suspensionManager.SuspensionTutorialStartedAndIncompleted)
		{
			HideAllStages();
			return;
		}
		// The tint window is moved to the given world position, then 40 local units lower.
		tintWindowTransformStage2.position = tintWindowPosition;
		RectTransform component = tintWindowTransformStage2.GetComponent<RectTransform>();
		component.SetLocalYPos(component.localPosition.y - 40f);
		suspensionTutorialStage2.SetActive(true);
		suspensionTutorialStage1.SetActive(false);
		suspensionTutorialStage3.SetActive(false);
		suspensionManager.CurrentSuspensionTutorialStage = 2;
	}

	public void ShowTutorialStage3(Action onTutorialFinished)
	{
		if (!suspensionManager.SuspensionTutorialStartedAndIncompleted)
		{
			HideAllStages();
			return;
		}
		suspensionTutorialStage3.SetActive(true);
		suspensionTutorialStage1.SetActive(false);
		suspensionTutorialStage2.SetActive(false);
		suspensionManager.CurrentSuspensionTutorialStage = 3;
		StartCoroutine(ShowStage3(onTutorialFinished));
	}

	private void HideAllStages()
	{
		suspensionTutorialStage1.SetActive(false);
		suspensionTutorialStage2.SetActive(false);
		suspensionTutorialStage3.SetActive(false);
	}

	private IEnumerator ShowStage3(Action onTutorialFinished)
	{
		// Each text stays up for its length times 0.1 s, so a 30-character text stays 3 s.
		yield return StartCoroutine(SetText("labelSuspUpgTutor1"));
		yield return StartCoroutine(SetText("labelSuspUpgTutor2"));
		yield return StartCoroutine(SetText("labelSuspUpgTutor3"));
		// After the third text the tint is removed and only the down arrow shows.
		tintTutorialStage3.SetActive(false);
		downArrowStage3.SetActive(true);
		upArrowStage3.SetActive(false);
		yield return StartCoroutine(SetText("labelSuspUpgTutor4"));
		suspensionTutorialStage3.SetActive(false);
		// The stage is hidden before the manager and then the caller are told the tutorial is
		// finished.
		suspensionManager.OnTutorialFinished();
		onTutorialFinished.Fire();
	}

	private IEnumerator SetText(string textKey)
	{
		string text = textKey.Localize();
		tutorialTextStage3.text = text;
		yield return new WaitForSeconds((float)text.Length * 0.1f);
	}
}
