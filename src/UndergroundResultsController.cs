/*
 * Shows the result of an underground challenge and holds the player on this screen until the prize
 * cards are settled. OnStart reads the prize cards and prize money from the profile, clears every
 * card slot, and then gives each card to a slot chosen by its colour, passing OnPrizeFinished as
 * the callback. Each callback, OnShow and each back press recheck whether every slot is locked or
 * finished. Only when they all are is the proceed button enabled, the stored prize zeroed and
 * closing allowed.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class UndergroundResultsController : NguiScreenController
{
	private List<PrizeCard> prizeCards;

	private bool havePrizes;

	private bool canCloseEvent;

	[SerializeField]
	private GameObject labelWonGO;

	[SerializeField]
	private GameObject labelLoseGO;

	[SerializeField]
	private PrizeCardSubcontroller[] prizeCardSubcontrollers;

	[SerializeField]
	private UILabel moneyWonLabel;

	[SerializeField]
	private NoBindingButton proceedButton;

	private bool resultsWon;

	private int moneyWon;

	public void Init(bool won, Prize prize)
	{
		resultsWon = won;
		if (prize != null)
		{
			moneyWon = prize.Funds;
		}
	}

	protected override void OnStart()
	{
		prizeCards = settings.Profile.UCPrizeCards;
		havePrizes = prizeCards.Count > 0;
		// With no prize cards nothing blocks leaving, so closing starts out allowed.
		canCloseEvent = !havePrizes;
		proceedButton.SetEnabled(false);
		labelWonGO.SetActive(resultsWon);
		labelLoseGO.SetActive(!resultsWon);
		PrizeCardSubcontroller[] array = prizeCardSubcontrollers;
		foreach (PrizeCardSubcontroller prizeCardSubcontroller in array)
		{
			// A null card resets the slot, so a slot with no matching card below stays empty.
			prizeCardSubcontroller.Apply(null, OnPrizeFinished, resultsWon);
		}
		// This profile value replaces any amount Init took from the prize, so the label shows
		// UCPrize.
		moneyWon = settings.Profile.UCPrize;
		moneyWonLabel.text = moneyWon.ToString("0");
		int num = 0;
		// Blue cards fill slots 0 to 2 in the order they arrive, yellow always takes slot 3 and
		// black slot 4. For example, blue, blue, yellow lands in slots 0, 1 and 3.
		foreach (PrizeCard prizeCard in prizeCards)
		{
			switch (prizeCard.Type)
			{
			case PrizeCardType.BLUE_CARD:
				prizeCardSubcontrollers[num].Apply(prizeCard, OnPrizeFinished, resultsWon);
				num++;
				break;
			case PrizeCardType.YELLOW_CARD:
				prizeCardSubcontrollers[3].Apply(prizeCard, OnPrizeFinished, resultsWon);
				break;
			case PrizeCardType.BLACK_CARD:
				prizeCardSubcontrollers[4].Apply(prizeCard, OnPrizeFinished, resultsWon);
				break;
			}
		}
	}

	protected override void OnShow()
	{
		OnPrizeFinished();
	}

	private void OnPrizeFinished()
	{
		canCloseEvent = true;
		PrizeCardSubcontroller[] array = prizeCardSubcontrollers;
		foreach (PrizeCardSubcontroller prizeCardSubcontroller in array)
		{
			if (!prizeCardSubcontroller.Locked && !prizeCardSubcontroller.Finished)
			{
				canCloseEvent = false;
				break;
			}
		}
		if (canCloseEvent)
		{
			settings.Profile.UCPrize = 0;
		}
		proceedButton.SetEnabled(canCloseEvent);
	}

	public override void OnBackPressed()
	{
		OnPrizeFinished();
		if (canCloseEvent)
		{
			CloseScreen();
		}
	}
}
