/*
 * Plays a scripted "roll" animation over the three selection pages of the blueprint creation
 * screen, landing on the blueprint that the server response returned. Run picks the item from the
 * response, locks UI input and starts a chain of coroutines. The chain flips a page, animates that
 * page's toggles, then flips to the next page: wild card, then category, then unit. The final step
 * shows the result page and releases the input lock. Every animation step goes through
 * AnimateToggleSelection, which takes the step that follows as its continuation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class MechanicScreenCreateBlueprintAnimator : MonoBehaviour
{
	[Inject]
	private EVTELIX.Settings settings;
	[Inject]
	private UIManager uiManager;

	private MechanicScreenCreateBlueprint screen;
	private MechanicScreenControlPanel panel;
	private MechanicScreenStatusBar statusBar;
	private InventoryItem item;
	[NonSerialized]
	private CrewMechanicCreateBlueprintResponse resp;

	private UIManager.InputLock inputLock;

	[SerializeField]
	private float afterSwapDelay = 0.1f;

	[SerializeField]
	private float switchToggleStartSpeed = 0.1f;
	[SerializeField]
	private float switchToggleFinishSpeed = 0.02f;
	[SerializeField]
	private float switchToggleTotalTime = 1f;
	[Header("Random blink properties")]
	[SerializeField]
	private AnimationCurve switchSpeedChangeCurve;

	[Header("Correct toggle highlight")]
	[SerializeField]
	private int finalBlinkCount = 3;
	[SerializeField]
	private float finalBlinkSpeed = 0.1f;
	[SerializeField]
	private float endAnimDelay = 0.15f;

	/// <summary>
	/// Must be the entry point: it fills the injected fields and the references that every later
	/// coroutine in the chain reads.
	/// </summary>
	public void Run(MechanicScreenCreateBlueprint screen, MechanicScreenStatusBar statusBar, MechanicScreenControlPanel panel, CrewMechanicCreateBlueprintResponse resp)
	{
		DependencyInjector.Inject(this);
		this.screen = screen;
		this.statusBar = statusBar;
		this.panel = panel;
		this.resp = resp;

		if (resp.__isset.inventoryItems)
		{
			item = resp.InventoryItems[0];
		}
		// When both lists are set, the pending item overrides the one taken from the inventory
		// list.
		if (resp.__isset.pendingInventoryItems)
		{
			item = resp.PendingInventoryItems[0];
		}


		// Held for the whole animation and released only in OnAnimOver, so the user cannot touch
		// the toggles while they are being driven.
		inputLock = uiManager.LockInput();

		StartCoroutine(DelayPageSwap());
	}

	private void ClearCreateBpListeners()
	{
		// Every toggle is switched off and loses its listeners, so driving isOn during the
		// animation does not fire the screen's normal selection handlers.
		screen.WildCards.ForEach(t =>
		{
			t.isOn = false;
			t.onValueChanged.RemoveAllListeners();
		});
		screen.Categories.ForEach(c =>
		{
			c.Toggle.isOn = false;
			c.Toggle.onValueChanged.RemoveAllListeners();
		});
		screen.Units.ForEach(c =>
		{
			c.Toggle.isOn = false;
			c.Toggle.onValueChanged.RemoveAllListeners();
		});

		screen.HideWildCardCounters();
		// The unit icons are built up front from the final blueprint's category, with PlusPoints
		// cast straight to a WildCardType.
		screen.UpdateUnitsIcons(item.UpgradeBlueprint.Category, (WildCardType)item.UpgradeBlueprint.PlusPoints);
	}

	private void UpdateTips()
	{
		screen.step1BpTypeTips.text = "labelCrewMechanicCreate_BlueprintTypeTips_Animated".Localize();
		screen.step2CategoryTips.text = "labelCrewMechanicCreate_CategoryTips_Animated".Localize();
		screen.step3UnitTips.text = "labelCrewMechanicCreate_UnitTips_Animated".Localize();
	}

	private IEnumerator DelayPageSwap()
	{
		ClearCreateBpListeners();
		UpdateTips();
		// Two end-of-frame waits let the resets and new tips settle before the status bar update
		// and the page flip.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		statusBar.Refresh("btnLabelMechanic".Localize(), "labelCrewMechanicStatusBarGenerateNewBp".Localize().ToUpper() + "(1/3)");
		// The next step starts only from the flip's completion callback, so each page is animated
		// after it becomes visible.
		screen.FlipPage.NextPage(delegate { StartCoroutine(WildCard()); });
	}

	private IEnumerator WildCard()
	{
		Action showFinal = delegate { panel.Blueprint.SelectBpType(item.UpgradeBlueprint); };

		// PlusPoints is treated as a one-based position among the wild card toggles, so a value of
		// 1 selects toggles[0]. DelayCategorySwap() only builds the iterator here; its body runs
		// when AnimateToggleSelection starts it at the end.
		yield return AnimateToggleSelection(screen.WildCards, item.UpgradeBlueprint.PlusPoints - 1, showFinal, DelayCategorySwap());
	}

	private IEnumerator DelayCategorySwap()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		statusBar.Refresh("btnLabelMechanic".Localize(), "labelCrewMechanicStatusBarGenerateNewBp".Localize() + "(2/3)");
		screen.FlipPage.NextPage(delegate { StartCoroutine(Category()); });
	}

	private IEnumerator Category()
	{
		var toggles = screen.Categories.Select(c => c.Toggle).ToArray();
		// The index of the category matching the blueprint becomes the toggle that the roll lands
		// on.
		var index = screen.Categories.IndexOf(c => c.Category == item.UpgradeBlueprint.Category);
		Action final = delegate { panel.Blueprint.SelectCategory(item.UpgradeBlueprint.Category); };

		yield return AnimateToggleSelection(toggles, index, final, DelayUnit());
	}

	private IEnumerator DelayUnit()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		statusBar.Refresh("btnLabelMechanic".Localize(), "labelCrewMechanicStatusBarGenerateNewBp".Localize() + "(3/3)");
		screen.FlipPage.NextPage(delegate { StartCoroutine(Unit()); });
	}

	private IEnumerator Unit()
	{
		var toggles = screen.Units.Select(c => c.Toggle).ToArray();
		var index = screen.Units.IndexOf(c => c.Unit == item.UpgradeBlueprint.Unit);
		Action final = delegate { panel.Blueprint.SelectUnit(item.UpgradeBlueprint.Category, item.UpgradeBlueprint.Unit); };

		yield return AnimateToggleSelection(toggles, index, final, OnAnimOver());
	}

	private IEnumerator OnAnimOver()
	{
		statusBar.Refresh("btnLabelMechanic".Localize(), "labelCrewMechanicStatusBarWorkCompleted".Localize());

		// Reached only after all three toggle animations have finished.
		screen.ShowResultPage(item, resp);

		inputLock.Unlock();
		yield break;
	}

	/// <summary>
	/// Randomly switches one toggle on at a time, with waits that shrink over time, then lands on
	/// selectedIndex. It blinks that toggle, applies showFinal, and finally runs next, which
	/// carries the chain forward.
	/// </summary>
	private IEnumerator AnimateToggleSelection(Toggle[] toggles, int selectedIndex, Action showFinal, IEnumerator next)
	{
		yield return new WaitForSeconds(afterSwapDelay);
		var runningTime = 0f;
		var currentWildCard = 0;
		// Each wait is lerped from the start speed toward the finish speed by elapsed/total. With
		// the defaults 0.1, 0.02 and 1, the first wait is 0.1, the second is about 0.092, and the
		// loop stops once about 0.98 s has elapsed.
		while (runningTime < switchToggleTotalTime - switchToggleFinishSpeed)
		{
			var newWildCard = UnityEngine.Random.Range(0, toggles.Length);
			// A repeated pick steps to the next index, wrapping around, so the lit toggle visibly
			// moves.
			if (newWildCard == currentWildCard)
			{
				newWildCard = (newWildCard + 1) % toggles.Length;
			}
			toggles[currentWildCard].isOn = false;

			currentWildCard = newWildCard;

			toggles[currentWildCard].isOn = true;
			var lerpCoef = runningTime / switchToggleTotalTime;
			var animTime = Mathf.Lerp(switchToggleStartSpeed, switchToggleFinishSpeed, lerpCoef);

			yield return new WaitForSeconds(animTime);
			runningTime += animTime;
		}

		// Whatever toggle the random walk ended on is cleared before the real answer is lit.
		toggles[currentWildCard].isOn = false;
		toggles[selectedIndex].isOn = true;

		//Hack that prevents from exception when all toggles are turned off during the animation
		//Before switching it, the selected toggle always turns on, so it wouldn't be exception
		toggles[selectedIndex].group.allowSwitchOff = true;

		yield return new WaitForSeconds(switchToggleFinishSpeed);
		// With the defaults of 3 blinks at 0.1, the toggle goes off and on three times at 0.05 s
		// per half, about 0.3 s in total.
		for (int i = 0; i < finalBlinkCount; i++)
		{
			toggles[selectedIndex].isOn = false;
			yield return new WaitForSeconds(finalBlinkSpeed / 2);
			toggles[selectedIndex].isOn = true;
			yield return new WaitForSeconds(finalBlinkSpeed / 2);
		}

		showFinal.Fire();

		yield return new WaitForSeconds(endAnimDelay);

		// Waiting on the started continuation nests the rest of the chain inside this coroutine.
		yield return StartCoroutine(next);
	}
}
