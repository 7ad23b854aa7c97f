/*
 * Shows a VIP popup that either announces VIP activation or steps through newly reached VIP levels
 * from a start level to an end level. In new-level mode, each press collects the current level's
 * prize and advances the level. It then either opens a reward popup or hides and reshows itself
 * until the end level is passed. The view, refreshed on Init and on each hide, picks sprites by
 * level and shows a timer while paid VIP status is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network;
using UnityEngine;
using UnityEngine.UI;

public class VipStatusPopupScreen : PlanimatedScreen {
	public enum PopupMode{
		NewVipLevel,
		VipStatusActivated
	}

	[Inject] private VipManager vipManager;

	[SerializeField] private Image levelGraphics1;
	[SerializeField] private Image levelGraphics2;
	[SerializeField] private Sprite[] graphics1Variance;
	[SerializeField] private Sprite[] graphics2Variance;
	[SerializeField] private Text levelText;
	[SerializeField] private Text descriptionText;
	[SerializeField] private GameObject statusRoot;
	[SerializeField] private Timer statusTimer;

	private PopupMode popupMode;
	private int currVipLevel;
	private int endVipLevel;

	public void Init(PopupMode popupMode, int startVipLevel, int endVipLevel) {
		this.popupMode = popupMode;
		currVipLevel = startVipLevel;
		this.endVipLevel = endVipLevel;

		UpdateView();
	}

	public bool IsNewVipLevelMode() {
		return popupMode == PopupMode.NewVipLevel;
	}

	public void OnPressed() {
		if (IsNewVipLevelMode()) {
			var prizes = vipManager.CollectPrize(currVipLevel);
			var rewards = prizes == null ? null : prizes.ToRewardPrizes();
			// The level advances before the next view refresh; for example, with start 3 and end 4
			// and no rewards, the first press collects level 3 and reshows at 4, and the second
			// collects 4, reaches 5 and closes.
			currVipLevel++;

			if (rewards != null && rewards.Count > 0) {
				ShowRewardPopup(rewards);
			} else {
				HideScreen(() => {
					if (currVipLevel <= endVipLevel) {
						ShowScreen();
					} else {
						CloseScreen();
					}
				});
			}
		} else {
			CloseScreen();
		}
	}

	public override void OnBackPressed() {
		OnPressed();
	}

	private void ShowRewardPopup(List<RewardPrize> rewards) {
		var popup = uiManager.Open<RewardPopupScreen>();
		popup.Init(Localization.Localize("labelVipRewardPopupHeader"), Localization.Localize("labelVipRewardPopupBody"), rewards);
		// Closing the reward popup closes this screen only after the last level; otherwise this
		// screen stays for the next press.
		popup.OnClosed += ()=> {
			if (currVipLevel > endVipLevel) {
				CloseScreen();
			}
		};
	}

	/// <summary>
	/// Closes at once when the VIP config is not active.
	/// </summary>
	protected override void OnShow() {
		if (!vipManager.IsVipConfigActive()) {
			CloseScreen();
			return;
		}
	}

	protected override void OnHide() {
		UpdateView();
	}

	private void UpdateView() {
		levelText.text = currVipLevel.ToString();
		// Levels count from 1. The first sprite array cycles with each level, and the second
		// advances once per full cycle of the first. For example, with 5 and 3 sprites, level 7
		// uses index 1 in both.
		levelGraphics1.sprite = graphics1Variance[(currVipLevel - 1) % graphics1Variance.Count()];
		levelGraphics2.sprite = graphics2Variance[((currVipLevel - 1) / graphics1Variance.Count()) % graphics2Variance.Count()];
		descriptionText.text = IsNewVipLevelMode() ? "labelNewVipLevel".Localize() : "labelVipStatusActivated".Localize();
		statusRoot.SetActive(IsNewVipLevelMode() && vipManager.IsVipStatusActiveNotFree());
		if (statusRoot.activeSelf) {
			statusTimer.Init(vipManager.GetVipStatusActiveIntervalEnds());
		}
	}
}
