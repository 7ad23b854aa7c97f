/*
 * Draws one race pin of a team event. It hides all states, then shows either the open state with a
 * Roman numeral label or the win or lose state of a used race, and picks round or rectangular
 * marks.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class TeamEventRacePinApplier : MonoBehaviour
{
	[SerializeField]
	private UIRect selectedRect;

	[SerializeField]
	private UIRect markRoundRect;
	[SerializeField]
	private UIRect markRectangleRect;
	[SerializeField]
	private UIRect winRect;
	[SerializeField]
	private UIRect loseRect;
	[SerializeField]
	private UIRect openRect;
	[SerializeField]
	private UILabel openNameLabel;

	private static readonly string[] names = {
		"I",
		"II",
		"III",
		"IV",
		"V",
		"VI",
		"VII",
		"VIII",
		"IX",
		"X"
	};

	public void Apply(int raceNum, bool selected, ShortOpponentGame race)
	{
		var used = race != null && race.Used;
		var win = race != null && race.Win;
		
		// set visibility
		UIRectVisibilityHelper.SetVisibility(this.selectedRect, selected && race != null);
		UIRectVisibilityHelper.SetVisibility(this.winRect, false);
		UIRectVisibilityHelper.SetVisibility(this.loseRect, false);
		UIRectVisibilityHelper.SetVisibility(this.openRect, false);
		
		// toggle content
		if (!used)
		{
			UIRectVisibilityHelper.SetVisibility(this.openRect, true);
			
			// raceNum is zero-based and must lie between 0 and 19. For example, 0 gives I, and 12
			// gives X followed by names[2], which is III, so the label is XIII.
			this.openNameLabel.text = raceNum >= 10 ? names[9] + names[raceNum - 10] : names[raceNum];
			
			SetMarks(true);
			
			return;
		}

		UIRectVisibilityHelper.SetVisibility(this.winRect, win);
		UIRectVisibilityHelper.SetVisibility(this.loseRect, !win);
		
		// Open pins always get round marks; used pins get round marks only when selected.
		SetMarks(selected);
	}

	private void SetMarks(bool round)
	{
		UIRectVisibilityHelper.SetVisibility(this.markRoundRect, round);
		UIRectVisibilityHelper.SetVisibility(this.markRectangleRect, !round);
	}
}
