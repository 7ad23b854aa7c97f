/*
 * Runs the prize box opening screen: Init sets the box sprites and the awarded prize list, then
 * each call to OnBoxAppeared reveals the next prize on item1. A pending inventory prize goes
 * through a purchase slot screen before the remaining-prize counter updates. When a SPECIAL box
 * has no ordinary prizes left, three face-down cards appear. Pressing one asks the prize box
 * manager for that slot's result, shows it on the chosen card and fills the other two cards with
 * generated fake prizes. prizeBoxIdx, boxPrizeList and inputLock are shared across these
 * callbacks, and the screen closes itself after a short wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.PrizeViewWrappers;
using Thrift.Protocol;

public class BoxRewardController : NguiScreenController {
	[Inject]
	PrizeBoxManager prizeBoxManager;
	[Inject]
	TickersManager tickersManager;

	[SerializeField]
	UIAnimationLegacy boxAppear;
	[SerializeField]
	UIAnimationLegacy boxOpen;
	[SerializeField]
	UIAnimationLegacy ItemAppear;

	// Animations for single card prize
	[SerializeField]
	UIAnimationLegacy ItemThreeCard;
	[SerializeField]
	UIAnimationLegacy cardDisappear;
	[SerializeField]
	UIAnimationLegacy cardAppear;
	[SerializeField]
	UIAnimationLegacy cardSelect;
	[SerializeField]
	UIAnimationLegacy cardSelectShow;

	// Animations for 2nd card

	[SerializeField]
	UIAnimationLegacy card2Disappear;
	[SerializeField]
	UIAnimationLegacy card2Appear;
	[SerializeField]
	UIAnimationLegacy card2Select;
	[SerializeField]
	UIAnimationLegacy card2SelectShow;

	// Animations for 3rd card
	[SerializeField]
	UIAnimationLegacy card3Disappear;
	[SerializeField]
	UIAnimationLegacy card3Appear;
	[SerializeField]
	UIAnimationLegacy card3Select;
	[SerializeField]
	UIAnimationLegacy card3SelectShow;

	// 3 cards switcher for prizes
	[SerializeField]
	GameObject item1;

	[SerializeField]
	GameObject item2;
	[SerializeField]
	GameObject item3;
	[SerializeField]
	GameObject itemReward;

	[SerializeField]
	GameObject item1plainCard;
	[SerializeField]
	GameObject item1prizeCard;
	[SerializeField]
	GameObject item2plainCard;
	[SerializeField]
	GameObject item2prizeCard;
	[SerializeField]
	GameObject item3plainCard;
	[SerializeField]
	GameObject item3prizeCard;

	// Chest object
	[SerializeField]
	GameObject treasureChest;

	// Box open info
	[SerializeField]
	GameObject basicPrizeCounter;
	[SerializeField]
	UILabel basicPrizeCounterLbl;
	[SerializeField]
	UISprite boxBody;
	[SerializeField]
	UISprite boxBodyCapOpen;
	[SerializeField]
	UISprite boxBodyCapClose;

	/// <summary>
	/// Index of the next boxPrizeList entry to reveal; OnBoxAppeared advances it once per prize and
	/// ProcessRemainingPrizes subtracts it from the list count.
	/// </summary>
	int prizeBoxIdx = 0;
	/// <summary>
	/// Slot picked in the three-card choice (0, 1 or 2); it is sent to the server and skipped when
	/// fake prizes are generated.
	/// </summary>
	int selectedSlot;

	int currentPrizeBoxId = 0;
	/// <summary>
	/// Set only after item1 has appeared in the SPECIAL branch of OnBoxAppeared; until then
	/// OpenSpecialPrize ignores slot presses.
	/// </summary>
	bool isSpecialPrizeClickAllowed;

	readonly Consumable[] consumableChoice = new Consumable[] {
		Consumable.ENGINE_UPGRADE_KIT,
		Consumable.TRANSMISSION_UPGRADE_KIT,
		Consumable.WEIGHT_REDUCTION_KIT,
		Consumable.NITROUS_KIT,
		Consumable.TIRE_PREP
	};

	PrizeBox currentPrizeBox;
	PrizeAwardResult prizeAwardResult;
	List<RewardPrize> boxPrizeList;
	//Slots count must be 3
	List<GameObject[]> itemGameObjsList;
	/// <summary>
	/// Each row holds one slot's Disappear, Appear, Select and SelectShow animations; the slot
	/// handlers use entries 2 and 3, and DiscloseRemainingCards uses entry 0.
	/// </summary>
	List<UIAnimationLegacy[]> itemAnimationsList;

	/// <summary>
	/// Shared lock handle, taken before the special card sequence and before each server request.
	/// It is released after the side cards appear, by the purchase slot screen callback, or in
	/// Wait.
	/// </summary>
	UIManager.InputLock inputLock;

	public bool RouletteWon { get; private set; }
	public RewardPrize RoulettePrize { get; private set; }
	public PrizeRouletteSector WonRouletteSector { get; private set; }
	public bool NotEnoughStorage { get; private set; }

	protected override void OnStart() {
		treasureChest.SetActive(false);

		// Each row is {root, plain card, prize card}, in the same order as the animation rows:
		// slot 0 uses item2, slot 1 uses item1 (the card OnBoxAppeared reveals on its own) and
		// slot 2 uses item3.
		itemGameObjsList = new List<GameObject[]>(3);
		itemGameObjsList.Add(new GameObject[] { item2, item2plainCard, item2prizeCard });
		itemGameObjsList.Add(new GameObject[] { item1, item1plainCard, item1prizeCard });
		itemGameObjsList.Add(new GameObject[] { item3, item3plainCard, item3prizeCard });

		itemAnimationsList = new List<UIAnimationLegacy[]>(3);
		itemAnimationsList.Add(new UIAnimationLegacy[] { card2Disappear, card2Appear, card2Select, card2SelectShow });
		itemAnimationsList.Add(new UIAnimationLegacy[] { cardDisappear, cardAppear, cardSelect, cardSelectShow });
		itemAnimationsList.Add(new UIAnimationLegacy[] { card3Disappear, card3Appear, card3Select, card3SelectShow });
	}

	public void Init(int prizeBoxId, PrizeBoxType prizeBoxType, PrizeAwardResult result) {

		prizeAwardResult = result;

		currentPrizeBoxId = prizeBoxId;
		// Null when no profile box has this id; the counter then stays hidden, the SPECIAL branch
		// never runs, and ProcessRemainingPrizes closes the screen once every prize has been
		// shown.
		currentPrizeBox = settings.Profile.PrizeBoxes.FirstOrDefault(box => box.Id == currentPrizeBoxId);

		// set correct sprites to box
		boxBody.spriteName = "Body" + (int) prizeBoxType + "-large";
		boxBodyCapOpen.spriteName = "CapOpen" + (int) prizeBoxType + "-large";
		boxBodyCapClose.spriteName = "CapClose" + (int) prizeBoxType + "-large";

		// set counter
		boxPrizeList = prizeAwardResult.ToRewardPrizes();
		// The counter is shown only when the box exists and has at least one prize; with 3 prizes
		// it reads "x3".
		bool count = currentPrizeBox != null && boxPrizeList != null && boxPrizeList.Count > 0;
		if (count) {
			basicPrizeCounterLbl.text = "x" + boxPrizeList.Count;
		}

		basicPrizeCounter.SetActive(count);

		boxAppear.SampleStart();
		item1.SetActive(false);
		treasureChest.SetActive(true);
		StartCoroutine(StartAnimation(boxAppear, 0.5f, null));
	}

	IEnumerator StartAnimation(UIAnimationLegacy boxAnimation, float delay, Action onPlayed) {
		yield return new WaitForSeconds(delay);
		yield return null; // need to render frame to initialize SampleStart
		boxAnimation.Play(onPlayed);
	}

	/// <summary>
	/// Ends the special-card sequence: after 2 s it releases the input lock and closes through
	/// OnBackPressed.
	/// </summary>
	IEnumerator Wait() {
		yield return new WaitForSeconds(2f);
		inputLock.Unlock();
		OnBackPressed();
	}

	IEnumerator WaitAndClose() {
		yield return new WaitForSeconds(1f);
		OnBackPressed();
	}

	public override void OnHardwareBackPressed() {
		// Disable on purpose
	}

	/// <summary>
	/// If ordinary prizes remain, reveals the next one on item1; otherwise a SPECIAL box starts the
	/// three-card choice, and any other known box closes after 1 s. With no box and no prizes left,
	/// nothing happens here.
	/// </summary>
	public void OnBoxAppeared() {
		item1plainCard.SetActive(false);
		item1prizeCard.SetActive(false);
		treasureChest.SetActive(false);

		if (boxPrizeList != null && prizeBoxIdx < boxPrizeList.Count) {
			item1.SetActive(false);
			// Post-increment consumes this prize; with 3 prizes, the first call shows index 0 and
			// leaves prizeBoxIdx at 1.
			var boxPrize = boxPrizeList[prizeBoxIdx++];

			SetPrizeItem(boxPrize, null, item1prizeCard, false);
			boxOpen.Play(delegate {
				ItemAppear.SampleStart();
				item1.SetActive(true);
				item1prizeCard.SetActive(true);
				ItemAppear.Play(delegate {
					OpenChest(boxPrize);
                });
			});
		} else if (currentPrizeBox != null && currentPrizeBox.State == PrizeBoxState.SPECIAL) {
			basicPrizeCounter.SetActive(false);
			treasureChest.SetActive(false);

			inputLock = uiManager.LockInput();

			boxOpen.Play(delegate {
				isSpecialPrizeClickAllowed = true;
				ItemAppear.SampleStart();
				item1.SetActive(true);
				item1plainCard.SetActive(true);
				item1prizeCard.SetActive(false);
				ItemAppear.Play(AppearTwoCards);
			});
		} else if (currentPrizeBox != null) {
			StartCoroutine(WaitAndClose());
		}
	}

	/// <summary>
	/// Resets the card, then shows either the roulette face or a prize item. boxPrize is used when
	/// present and fullPrize only when boxPrize is null, so one of them must be non-null unless
	/// showRoulette is set. Prize types with no matching branch leave the card reset.
	/// </summary>
	void SetPrizeItem(RewardPrize boxPrize, RewardPrize fullPrize, GameObject prizeCard, bool showRoulette) {
		var uiprC = prizeCard.GetComponent<BoxPrizeSubcontroller>();
		uiprC.ResetPrize();

		if (showRoulette) {
			uiprC.ShowRoulette();
			return;
		}

		var prize = boxPrize != null ? boxPrize.PrizeItem : fullPrize.PrizeItem;
		bool boostersOrConsumables = boxPrize == null;

		if (prize is PrizeFunds) {
			uiprC.ShowFunds((prize as PrizeFunds).amount);
		} else if (prize is PrizeConsumable) {
			uiprC.ShowConsumable(prize as PrizeConsumable, boostersOrConsumables);
		} else if (prize is WildCard) {
			uiprC.ShowWildCard((prize as WildCard).Type);
		} else if (prize is PrizeCoupon) {
			uiprC.ShowCoupon(prize as PrizeCoupon);
		} else if (prize is UpgradeBlueprint) {
			uiprC.ShowBlueprint(prize as UpgradeBlueprint, showPrice: true, checkBooster: true);
		} else if (prize is UpgradeBlueprintImprover) {
			uiprC.ShowImprover(prize as UpgradeBlueprintImprover);
		} else if (prize is PrizeCarBooster) {
			uiprC.ShowCarBooster(prize as PrizeCarBooster, (prize as PrizeCarBooster).Amount, boostersOrConsumables);
		} else if (prize is PrizeCar) {
			uiprC.ShowCar(prize as PrizeCar);
		}
	}

	/// <summary>
	/// A pending prize with an inventory item first opens the purchase slot screen for it, and the
	/// counter update waits for this screen's OnShown event; otherwise the update runs at once.
	/// </summary>
	void OpenChest(RewardPrize boxPrize) {
		if (boxPrize.IsPending && boxPrize.InventoryItem != null) {
			uiManager.Open<PurchaseSlotScreen>(null).Init(boxPrize.InventoryItem);
			OnShown += ProcessRemainingPrizes;
		} else {
			ProcessRemainingPrizes ();
		}
	}

	/// <summary>
	/// With nothing left and no profile box, the screen closes after 1 s. Otherwise the counter
	/// shows what remains (3 prizes after one reveal give "x2") and is hidden at zero. The chest is
	/// shown again in both cases.
	/// </summary>
	void ProcessRemainingPrizes() {
		var remaining = boxPrizeList.Count - prizeBoxIdx;
		if (remaining == 0 && currentPrizeBox == null) {
			StartCoroutine(WaitAndClose());
		} else {
			basicPrizeCounter.SetActive(remaining > 0);
			basicPrizeCounterLbl.text = "x" + remaining;
		}
		treasureChest.SetActive(true);
	}

	/// <summary>
	/// Brings in the two side cards face down and plays the three-card animation after 0.25 s,
	/// handing inputLock.Unlock to its Play so input is released afterwards.
	/// </summary>
	void AppearTwoCards() {
		ItemThreeCard.SampleStart();
		item2.SetActive(true);
		item3.SetActive(true);

		item2plainCard.SetActive(true);
		item2prizeCard.SetActive(false);
		item3plainCard.SetActive(true);
		item3prizeCard.SetActive(false);
		StartCoroutine(StartAnimation(ItemThreeCard, 0.25f, inputLock.Unlock));
	}

	/// <summary>
	/// The three slot handlers differ only in the index, which selects that slot's animation and
	/// object rows.
	/// </summary>
	public void OnPrizeSlot1Pressed() {
		selectedSlot = 0;
		OpenSpecialPrize(itemAnimationsList[selectedSlot][2], itemAnimationsList[selectedSlot][3], itemGameObjsList[selectedSlot][0],
			itemGameObjsList[selectedSlot][1], itemGameObjsList[selectedSlot][2]);
	}

	public void OnPrizeSlot2Pressed() {
		selectedSlot = 1;
		OpenSpecialPrize(itemAnimationsList[selectedSlot][2], itemAnimationsList[selectedSlot][3], itemGameObjsList[selectedSlot][0],
			itemGameObjsList[selectedSlot][1], itemGameObjsList[selectedSlot][2]);
	}

	public void OnPrizeSlot3Pressed() {
		selectedSlot = 2;
		OpenSpecialPrize(itemAnimationsList[selectedSlot][2], itemAnimationsList[selectedSlot][3], itemGameObjsList[selectedSlot][0],
			itemGameObjsList[selectedSlot][1], itemGameObjsList[selectedSlot][2]);
	}

	/// <summary>
	/// Ignores presses before the cards are ready, locks input, and for a SPECIAL box requests the
	/// result for selectedSlot from the prize box manager.
	/// </summary>
	void OpenSpecialPrize(UIAnimationLegacy selectAnimation, UIAnimationLegacy selectShowAnimation, GameObject item, GameObject plainCard, GameObject prizeCard) {
		if (!isSpecialPrizeClickAllowed) {
			return;
		}

		inputLock = uiManager.LockInput();
		selectAnimation.SampleStart();

		if (currentPrizeBox != null && currentPrizeBox.State == PrizeBoxState.SPECIAL) {
			prizeBoxManager.GetPrizeBox(currentPrizeBox.Id, currentPrizeBox.Type, selectedSlot, true,
				delegate (int id, PrizeBoxType type, PrizeBoxResponse prizeBoxResponse) {
					// Thrift isset flag: the roulette counts as won only when the response carries
					// a wonRouletteSector field.
					RouletteWon = prizeBoxResponse.__isset.wonRouletteSector;
					WonRouletteSector = prizeBoxResponse.WonRouletteSector;
					boxPrizeList = prizeBoxResponse.AwardResult.ToRewardPrizes();
					PrizeAwardResult specialPrizeAwardResult = prizeBoxResponse.AwardResult;

					// Taken from the first FullPrize entry, else the first pending inventory item,
					// else left as an empty RewardPrize; it is what the given prize is compared
					// against.
					RewardPrize fullPrize = new RewardPrize();
					if (specialPrizeAwardResult.FullPrize.ToRewardPrizes().Count > 0) {
						fullPrize = specialPrizeAwardResult.FullPrize.ToRewardPrizes()[0];
					} else if (specialPrizeAwardResult.PendingInventoryItems.Count > 0) {
						fullPrize = specialPrizeAwardResult.PendingInventoryItems[0].ToRewardPrize();
					}

					StartCoroutine(StartAnimation(selectAnimation, 0, delegate {
						if (boxPrizeList.Count > 0) {
							RewardPrize specialPrize = boxPrizeList[0];
							int givenAmount = specialPrize.GetBoostersOrConsumablesAmount();
							int originalPrizeAmount = fullPrize.GetBoostersOrConsumablesAmount();
							// Storage counts as short when less was given than the full prize, or
							// nothing at all; full 10 with given 6 sets it true, full 10 with
							// given 10 leaves it false.
							NotEnoughStorage = givenAmount < originalPrizeAmount || givenAmount == 0;
							RoulettePrize = specialPrize;
							if (NotEnoughStorage) {
								tickersManager.ShowMessage("errorAwardsConsumablesOverflow");
							}
							ShowSpecialPrizeBoxes(selectShowAnimation, item, plainCard, prizeCard, specialPrize, fullPrize, RouletteWon);
						} else {
							NotEnoughStorage = true;
							RoulettePrize = fullPrize;
							tickersManager.ShowMessage("errorAwardsConsumablesOverflow");
							ShowSpecialPrizeBoxes(selectShowAnimation, item, plainCard, prizeCard, null, fullPrize, RouletteWon);
						}
					}));
				}, delegate (Exception ex) {
					// Do silence...
				}
				);
		}
	}

	/// <summary>
	/// After the chosen card is revealed, a pending inventory prize with no roulette won opens the
	/// purchase slot screen, which is handed inputLock.Unlock, and stops further picks. When this
	/// screen's OnShown fires, input is locked again and the other cards are disclosed with one
	/// fake roulette. In every other case the other cards are disclosed at once.
	/// </summary>
	void ShowSpecialPrizeBoxes(UIAnimationLegacy selectShowAnimation, GameObject item, GameObject plainCard, GameObject prizeCard, RewardPrize specialPrize, RewardPrize fullPrize, bool showRoulette) {
		AnimatePrize(selectShowAnimation, item, plainCard, prizeCard, specialPrize, fullPrize, showRoulette, delegate {
			if (specialPrize != null && specialPrize.IsPending && specialPrize.InventoryItem != null && !showRoulette) {
				isSpecialPrizeClickAllowed = false;
				uiManager.Open<PurchaseSlotScreen>(inputLock.Unlock).Init(specialPrize.InventoryItem);
				OnShown += delegate {
					this.inputLock = uiManager.LockInput();
					DiscloseRemainingCards(GetNotOpenedFakeBoxes(false).GetEnumerator());
				};
			} else {
				DiscloseRemainingCards(GetNotOpenedFakeBoxes(showRoulette).GetEnumerator(), showRoulette);
			}
		});
	}

	/// <summary>
	/// Reveals each fake prize on the slot named by its Index, using that slot's Disappear
	/// animation, then starts Wait to release input and close after 2 s.
	/// </summary>
	public void DiscloseRemainingCards(IEnumerator<RewardPrize> enumerator, bool showRoulette = false) {
		while (enumerator.MoveNext()) {
			RewardPrize prize = enumerator.Current;
			GameObject[] gObjs = itemGameObjsList[prize.Index];
			AnimatePrize(itemAnimationsList[prize.Index][0], gObjs[0], gObjs[1], gObjs[2], prize, null, prize.ShowFakeRoulette, delegate {
				this.DiscloseRemainingCards(enumerator);
			});
		}
		StartCoroutine(this.Wait());
	}

	/// <summary>
	/// Yields one fake prize for each slot except selectedSlot. If the roulette was not won, the
	/// first such slot gets a fake roulette; each other slot gets a random prize whose kind differs
	/// from the one drawn just before. With selectedSlot 1 and no roulette won, slot 0 shows the
	/// roulette and slot 2 a random prize.
	/// </summary>
	public IEnumerable<RewardPrize> GetNotOpenedFakeBoxes(bool isRoulletteWon) {
		bool fakeRoulletSet = false;
		var prevRnd = UnityEngine.Random.Range(0, 6);
		for (var i = 0; i < itemGameObjsList.Count; i++) {
			if (i == selectedSlot) {
				continue;
			}

			RewardPrize fakePrize = new RewardPrize();
			fakePrize.Index = i;

			if (!isRoulletteWon && !fakeRoulletSet) {
				fakePrize.ShowFakeRoulette = true;
				fakeRoulletSet = true;
			} else {
				int rnd;
				// Integer Random.Range excludes its upper bound, so rnd is 0 to 5, one value per
				// case of GenerateRandomPrize; it is redrawn until it differs from prevRnd.
				do {
					rnd = UnityEngine.Random.Range(0, 6);
				} while (prevRnd == rnd);
				fakePrize.PrizeItem = GenerateRandomPrize(rnd);
				prevRnd = rnd;
			}

			yield return fakePrize;
		}
	}

	void AnimatePrize(UIAnimationLegacy selectShowAnimation, GameObject item, GameObject plainCard, GameObject prizeCard, RewardPrize boxPrize, RewardPrize fullPrize, bool showRoulette, Action onShown = null) {
		selectShowAnimation.SampleStart();
		item.SetActive(true);
		plainCard.SetActive(false);
		prizeCard.SetActive(true);

		SetPrizeItem(boxPrize, fullPrize, prizeCard, showRoulette);
		StartCoroutine(StartAnimation(selectShowAnimation, 0, onShown));
	}

	/// <summary>
	/// Builds the prize object shown on a fake card. Integer ranges exclude the upper bound, so
	/// consumable amounts are 1 to 10, booster amounts 2 to 4 and funds 1000 to 5000. Booster picks
	/// start at 1, so enum value 0 is never drawn, and any rnd outside 0 to 5 returns null.
	/// </summary>
	TBase GenerateRandomPrize(int rnd) {
		switch (rnd) {
		case 0:
			return new UpgradeBlueprintImprover() {
				Type = UpgradeBlueprintImproverType.MODIFY_3
			};
		case 1:
			return new UpgradeBlueprint() {
				Category = (UpgradeCategory) UnityEngine.Random.Range(0, Enum.GetNames(typeof(UpgradeCategory)).Length),
				Unit = (UpgradeUnit) UnityEngine.Random.Range(0, 3),
				PlusPoints = 3
			};
		case 2:
			return new PrizeConsumable() {
				Consumable = consumableChoice[UnityEngine.Random.Range(0, 5)],
				Amount = UnityEngine.Random.Range(1, 11)
			};
		case 3:
			return new PrizeCarBooster() {
				CarBooster = (CarBooster) UnityEngine.Random.Range(1, Enum.GetNames(typeof(CarBooster)).Length),
				Amount = UnityEngine.Random.Range(2, 5)
			};
		case 4:
			return new UpgradeBlueprintImprover() {
				Type = UpgradeBlueprintImproverType.UPGRADE_2
			};
		case 5:
			return new PrizeFunds() {
				amount = UnityEngine.Random.Range(1000, 5001)
			};
		default:
			return null;
		}
	}
}
