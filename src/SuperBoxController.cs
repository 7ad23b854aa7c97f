/*
 * Shows a reward popup box. Each static Show method opens this screen through the UIManager, fills
 * the title, message and remaining-prizes counter, attaches a close callback, plays one of two
 * intro animations and then creates a small item subcontroller under rewardParentGO that matches
 * the reward kind. ShowRaceRewards takes rewards from a dictionary one at a time and chains each
 * popup's close callback to the next call, so the popups appear in sequence. The caller's callback
 * runs once the dictionary is empty. OpenBox holds the setup shared by most Show methods, while
 * ShowWildCardPopup repeats it inline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class SuperBoxController : NguiScreenController
{
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private GameObject rewardParentGO;
	[SerializeField]
	private UILabel messageLabel;
	[SerializeField]
	private UIAnimationLegacy carIntroAnimation;
	[SerializeField]
	private UIAnimationLegacy raceRewardsAnimation;
	[SerializeField]
	private UILabel prizesCntLabel;

	/// <summary>
	/// Set by PlayAnimation to whichever of the two animations it started, so OnBackPressed can
	/// stop that one; it stays null until PlayAnimation runs.
	/// </summary>
	private UIAnimationLegacy currentAnimation;

	public SuperBoxController()
	{
	}

	/// <summary>
	/// Does OpenBox's setup inline and takes no prizesLeftCnt, so the counter label is always
	/// blanked for wild-card popups.
	/// </summary>
	public static void ShowWildCardPopup(bool isCarIntroPrize, string title, WildCardType wildCardType, int count, string message, Action onClosed = null)
	{
		UIManager uIManager = DependencyInjector.Resolve<UIManager>();
		SuperBoxController superBoxController = uIManager.Open<SuperBoxController>(null, false);
		superBoxController.titleLabel.text = title;
		var itemSmallWildCardSubcontroller = AbstractItemSubcontroller.Create<ItemSmallWildCardSubcontroller>(superBoxController.rewardParentGO, false);
		itemSmallWildCardSubcontroller.Init(wildCardType, count);
		superBoxController.messageLabel.text = message;
		superBoxController.prizesCntLabel.text = string.Empty;
		// Adding a null onClosed leaves the event unchanged.
		superBoxController.OnClosed += onClosed;
		superBoxController.PlayAnimation(isCarIntroPrize);
	}

	public static void ShowPrizeCouponPopup(bool isCarIntroPrize, string title, PrizeCoupon prizeCoupon, string message, Action onClosed = null, int prizesLeftCnt = -1)
	{
		SuperBoxController superBoxController = SuperBoxController.OpenBox(isCarIntroPrize, title, message, onClosed, prizesLeftCnt);
		var itemSmallCouponSubcontroller = AbstractItemSubcontroller.Create<ItemSmallCouponSubcontroller>(superBoxController.rewardParentGO, false);
		itemSmallCouponSubcontroller.Init(prizeCoupon);
	}

	private static void ShowCarBoosterPopup(bool isCarIntroPrize, string title, CarBooster? carBooster, int count, string message, Action onClosed = null, int prizesLeftCnt = -1)
	{
		SuperBoxController superBoxController = SuperBoxController.OpenBox(isCarIntroPrize, title, message, onClosed, prizesLeftCnt);
		var itemSmallCarBoosterSubcontroller = AbstractItemSubcontroller.Create<ItemSmallCarBoosterSubcontroller>(superBoxController.rewardParentGO, false);
		itemSmallCarBoosterSubcontroller.Init(carBooster, count, false);
	}

	private static void ShowFundsPopup(bool isCarIntroPrize, string title, int count, string message, Action onClosed = null, int prizesLeftCnt = -1)
	{
		SuperBoxController superBoxController = SuperBoxController.OpenBox(isCarIntroPrize, title, message, onClosed, prizesLeftCnt);
		var itemSmallFundsSubcontroller = AbstractItemSubcontroller.Create<ItemSmallFundsSubcontroller>(superBoxController.rewardParentGO, false);
		itemSmallFundsSubcontroller.Init(count);
	}

	/// <summary>
	/// Mutates the passed dictionary by removing one entry per call, and re-enters itself from the
	/// shown popup's close callback, so the same shrinking dictionary drives the whole chain. The
	/// counter passed is rewards.Count + 1 after removal, which counts the reward being shown. For
	/// example, with 3 rewards the popups show "x3", "x2" and then "x1".
	/// </summary>
	public static void ShowRaceRewards(Dictionary<object, int> rewards, Action onClosed)
	{
		// Base case of the chain: nothing is left to show, so the caller's callback fires.
		if (rewards.Count <= 0)
		{
			onClosed.Fire();
			return;
		}

		var kvp = rewards.FirstPair();
		// Removed before the popup opens so that the recursive call made on close does not show
		// this entry again.
		rewards.Remove(kvp.Key);
		if (kvp.Key is RewardPrize)
		{
			RewardPrize unlockedReward = (RewardPrize)kvp.Key;
			SuperBoxController.ShowPopup(false, "labelCongratulations".Localize(), unlockedReward, "labelRaceResltYouWonPrize".Localize(), delegate
			{
				SuperBoxController.ShowRaceRewards(rewards, onClosed);
			}, rewards.Count + 1);
			return;
		}

		if (kvp.Key is Coupon)
		{
			// For coupons the dictionary value is the amount, so it is wrapped together with the
			// coupon into a PrizeCoupon.
			PrizeCoupon pc = new PrizeCoupon();
			pc.Amount = kvp.Value;
			pc.Coupon = (Coupon)kvp.Key;
			SuperBoxController.ShowPrizeCouponPopup(false, "labelCongratulations".Localize(), pc, "labelGetCouponReward".Localize(), delegate
			{
				SuperBoxController.ShowRaceRewards(rewards, onClosed);
			}, rewards.Count + 1);
			return;
		}

		if (kvp.Key is CarBooster)
		{
			// CarBooster is tested with is and converted with as CarBooster?, so it is a value
			// type; the dictionary value becomes the booster count.
			CarBooster? cb = kvp.Key as CarBooster?;

			SuperBoxController.ShowCarBoosterPopup(false, "labelCongratulations".Localize(), cb, kvp.Value, "labelRaceResltYouWonPrize".Localize(), delegate
			{
				SuperBoxController.ShowRaceRewards(rewards, onClosed);
			}, rewards.Count + 1);

			return;
		}

		// Only the dictionary value is shown, as the funds amount; the key itself is not passed
		// on.
		if (kvp.Key is SpecialFundsReward)
		{
			SuperBoxController.ShowFundsPopup(false, "labelCongratulations".Localize(), kvp.Value, "labelRaceResltYouWonPrize".Localize(), delegate
			{
				SuperBoxController.ShowRaceRewards(rewards, onClosed);
			}, rewards.Count + 1);

			return;
		}
	}

	/// <summary>
	/// For a pending reward, onClosed is wrapped so that closing the box opens PurchaseSlotScreen
	/// for the item, and the caller's callback is attached to that screen instead. The callback
	/// then fires after the slot screen closes. The item view is chosen by item kind, checked in
	/// order: blueprint, then redrawer or upgrader, then wild card. Any other kind adds no item
	/// view.
	/// </summary>
	public static void ShowPopup(bool isCarIntroPrize, string title, RewardPrize reward, string message, Action onClosed = null, int prizesLeftCnt = -1)
	{
		Action onClosedReward;
		if (reward.IsPending)
		{
			onClosedReward = delegate
			{
				UIManager uIManager = DependencyInjector.Resolve<UIManager>();
				PurchaseSlotScreen purchaseSlotScreen = uIManager.Open<PurchaseSlotScreen>(null, false);
				purchaseSlotScreen.Init(reward.InventoryItem);
				purchaseSlotScreen.OnClosed += onClosed;
			};
		}
		else
		{
			onClosedReward = onClosed;
		}

		SuperBoxController superBoxController = SuperBoxController.OpenBox(isCarIntroPrize, title, message, onClosedReward, prizesLeftCnt);
		if (reward.InventoryItem.IsBlueprint())
		{
			var itemSmallBlueprintSubcontroller = AbstractItemSubcontroller.Create<ItemSmallBlueprintSubcontroller>(superBoxController.rewardParentGO, false);
			itemSmallBlueprintSubcontroller.AbsoluteValues = false;
			itemSmallBlueprintSubcontroller.Init(reward.InventoryItem, false);
			return;
		}

		if (reward.InventoryItem.IsRedrawer() || reward.InventoryItem.IsUpgrader())
		{
			var itemSmallImproverSubcontroller = AbstractItemSubcontroller.Create<ItemSmallImproverSubcontroller>(superBoxController.rewardParentGO, false);
			itemSmallImproverSubcontroller.Init(reward.InventoryItem, false);
			return;
		}

		if (reward.InventoryItem.IsWildCard())
		{
			var itemSmallWildCardSubcontroller = AbstractItemSubcontroller.Create<ItemSmallWildCardSubcontroller>(superBoxController.rewardParentGO, false);
			// A wild card built from an inventory item is always shown with count 1.
			itemSmallWildCardSubcontroller.Init(reward.InventoryItem, 1);
			return;
		}
	}

	/// <summary>
	/// Shared setup that returns the opened screen so the caller can add its item view under
	/// rewardParentGO. The counter reads "x" plus prizesLeftCnt only when that value is above zero,
	/// so 2 gives "x2" while 0 and the default -1 give an empty label.
	/// </summary>
	private static SuperBoxController OpenBox(bool isCarIntroPrize, string title, string message, Action onClosed = null, int prizesLeftCnt = -1)
	{
		UIManager uIManager = DependencyInjector.Resolve<UIManager>();
		SuperBoxController superBoxController = uIManager.Open<SuperBoxController>(null, false);
		superBoxController.titleLabel.text = title;
		superBoxController.messageLabel.text = message;
		superBoxController.prizesCntLabel.text = ((prizesLeftCnt > 0) ? ("x" + prizesLeftCnt) : string.Empty);
		superBoxController.OnClosed += onClosed;
		superBoxController.PlayAnimation(isCarIntroPrize);

		return superBoxController;
	}

	private void PlayAnimation(bool isCarIntroPrize)
	{
		// false selects the race rewards animation and true selects the car intro.
		currentAnimation = (!isCarIntroPrize) ? raceRewardsAnimation : carIntroAnimation;
		currentAnimation.Play(null);
	}

	public override void OnBackPressed()
	{
		// A still-running intro is stopped before the screen closes. currentAnimation is set on
		// every Show path through PlayAnimation.
		if (currentAnimation.IsPlaying)
		{
			currentAnimation.Stop();
		}

		CloseScreen();
	}
}
