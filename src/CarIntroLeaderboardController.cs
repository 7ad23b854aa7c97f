/*
 * Shows the car-intro leaderboard screen. Init fills in the rank, car name, image and prize rows
 * from either a live event model or stored offline stats, then asks the leaderboard manager for
 * entries. OnLeaderBoardLoaded refreshes the rank and, with the live model, copies it into the
 * profile's cars. It also converts each entry's race number to a stage, splits the entries into
 * panels and rebuilds the scrolling list. Update draws the countdown every frame while eventModel
 * is set, and closes the screen when time runs out if the config asked for that.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Car = EVTELIX.Cars.Car;

/// <summary>
/// Controller for not-in-progress Car Intro event. Shows a leaderboard for last race.
/// </summary>
public class CarIntroLeaderboardController : NguiScreenController
{
	#region Editor fields

	[Inject]
	private GameEventManager gameEventManager;

	[Inject]
	private CarAssetManager carAssetManager;

	[Inject]
	private LeaderboardManager leaderboardManager;

	[SerializeField]
	private UILabel worldPositionLbl;

	[SerializeField]
	private UILabel timeLeftLbl;

	[SerializeField]
	private UILabel carNameLbl;

	[SerializeField]
	private UITexture carTexture;

	[SerializeField]
	private UILabel prizeAmount1stPlaceLbl;

	[SerializeField]
	private UILabel prizeAmount2ndPlaceLbl;

	[SerializeField]
	private UILabel prizeAmount6thPlaceLbl;

	[SerializeField]
	private UILabel prizeAmount26thPlaceLbl;

	[SerializeField]
	private UISprite Place1FGSprite;

	[SerializeField]
	private UISprite Place1BGSprite;

	[SerializeField]
	private UISprite Place2FGSprite;

	[SerializeField]
	private UISprite Place2BGSprite;

	[SerializeField]
	private UISprite Place6FGSprite;

	[SerializeField]
	private UISprite Place6BGSprite;

	[SerializeField]
	private UISprite Place26FGSprite;

	[SerializeField]
	private UISprite Place26BGSprite;

	[SerializeField]
	private UniversalList playersList;

	[SerializeField]
	private Color[] prizeCategoryBackgroundColors = new Color[0];
	#endregion

	#region Private members

	/// <summary>
	/// Whether the screen should be closed, if the event expires while the leaderboard popup is opened.
	/// </summary>
	private bool forceCloseIfEventExpires;

	private CarIntroStats carIntroStats;

	/// <summary>
	/// When set, Init takes its live-event branch and Update drives the countdown; Update clears it
	/// just before closing the screen.
	/// </summary>
	private GameCarIntroEventModel eventModel = null;

	#endregion

	/// <summary>
	/// Holds the panels built by GetListElements: the first has up to five entries and each later
	/// one up to eleven. It starts empty, so a redraw before any leaderboard arrives shows nothing.
	/// </summary>
	public List<List<LeaderboardEntry>> Leaderboard = new List<List<LeaderboardEntry>>(0);

	#region Unity lifecycle

	#endregion

	#region Public interface

	/// <summary>
	/// Prefers the event model over carIntroStats. In both branches the reply lands in
	/// OnLeaderBoardLoaded, which may overwrite the rank shown here.
	/// </summary>
	public void Init(RaceCarIntroPopupConfig config)
	{
		forceCloseIfEventExpires = config.ForceCloseIfEventExpired;
		eventModel = config.EventModel;
		carIntroStats = config.CarIntroStats;

		if (eventModel != null && eventModel.CarIntroInfo != null)
		{
			int rank = eventModel.CarIntroInfo.Rank;
			// A rank of zero or below means unranked and shows as --/--.
			worldPositionLbl.text = rank <= 0 ? "--/--" : rank.ToString();

			// Doubles each space after uppercasing, so "MY CAR" becomes "MY  CAR"; the offline
			// branch keeps the name as given.
			carNameLbl.text = config.ModelName.ToUpper().Replace(" ", "  ");
			carTexture.mainTexture = eventModel.CarImage;

			if (eventModel.PlacePrizes != null)
			{
				SetPrizes(eventModel.PlacePrizes);
			}

			// Requests entries for this event id with the arguments 0 and 100; the reply is
			// handled by OnLeaderBoardLoaded.
			leaderboardManager.GetCarIntroLeaderboard(eventModel.EventId, 0, 100, OnLeaderBoardLoaded);
		}
		else if (carIntroStats != null)
		{
			//
			// 이 때는 오프라인 이벤트로 유입된 상황,
			// 따라서 carIntroStats의 정보를 사용한다.
			//

			int rank = carIntroStats.Rank;
			worldPositionLbl.text = rank <= 0 ? "--/--" : rank.ToString();

			carNameLbl.text = config.ModelName;

			Car car = settings.Cars[carIntroStats.CarId];

			carTexture.mainTexture = carAssetManager.GetCarThumbnail(car);

			if (carIntroStats.PlacePrizes != null)
			{
				SetPrizes(carIntroStats.PlacePrizes);
			}

			// The countdown label is hidden because Update does nothing without an event model.
			UIRectVisibilityHelper.SetVisibility(timeLeftLbl, false, false);

			leaderboardManager.GetCarIntroLeaderboard(carIntroStats.EventId, 0, 100, OnLeaderBoardLoaded);
		}
		else
		{
			//
			// 이 상황은 발생할 수 없는 상황이다.
			// 카 인트로 비 플레이 상황에서는 반드시 eventModel이나 carIntroStats 중
			// 하나가 설정이 되어야 한다.
			// 하지만, 이 상황이 발생하더라도 예외를 던지지 않도록 하기 위해,
			// 다음 메소드를 빈 응답으로 실행시킨다.
			//

			OnLeaderBoardLoaded(new CarIntroLeaderboardResponse());
		}
	}

	/// <summary>
	/// Looks up the prizes for places 1, 5, 25 and 100 and sends them, in that order, to the
	/// Place1, Place2, Place6 and Place26 widgets. A place with no prize leaves its widgets
	/// untouched.
	/// </summary>
	private void SetPrizes(List<PlacePrize> prizes)
	{
		PlacePrize placePrize = prizes.FirstOrDefault(p => p.Place == 1);
		if (placePrize != null)
		{
			SetPrizeInfo(placePrize, Place1FGSprite, Place1BGSprite, prizeAmount1stPlaceLbl);
		}

		placePrize = prizes.FirstOrDefault(p => p.Place == 5);
		if (placePrize != null)
		{
			SetPrizeInfo(placePrize, Place2FGSprite, Place2BGSprite, prizeAmount2ndPlaceLbl);
		}

		placePrize = prizes.FirstOrDefault(p => p.Place == 25);
		if (placePrize != null)
		{
			SetPrizeInfo(placePrize, Place6FGSprite, Place6BGSprite, prizeAmount6thPlaceLbl);
		}

		placePrize = prizes.FirstOrDefault(p => p.Place == 100);
		if (placePrize != null)
		{
			SetPrizeInfo(placePrize, Place26FGSprite, Place26BGSprite, prizeAmount26thPlaceLbl);
		}
	}

	/// <summary>
	/// Picks the icon, count and background color from whichever of wild cards, cards or coupons is
	/// set, checked in that order. With none set, the count is 0, the sprite name is empty and the
	/// background is white.
	/// </summary>
	private void SetPrizeInfo(PlacePrize placePrize, UISprite fgSprite, UISprite bgSprite, UILabel amountLbl)
	{
		int amount = 0;
		string sprName = string.Empty;
		Color bgColor = Color.white;

		if (placePrize.Prize.__isset.wildCards)
		{
			amount = placePrize.Prize.WildCards.Count;
			sprName = "BluePrints_Wild_icon";

			// Only the first card's type picks the color, while the count is the length of the
			// whole list.
			WildCardType cardType = placePrize.Prize.WildCards[0].Type;
			if (cardType == WildCardType.BLUEPRINT_BLUE)
			{
				bgColor = prizeCategoryBackgroundColors[0];
			}
			else if (cardType == WildCardType.BLUEPRINT_YELLOW)
			{
				bgColor = prizeCategoryBackgroundColors[1];
			}
			else if (cardType == WildCardType.BLUEPRINT_BLACK)
			{
				bgColor = prizeCategoryBackgroundColors[2];
			}
		} 
		else if (placePrize.Prize.__isset.cards)
		{
			amount = placePrize.Prize.Cards.Count;
			sprName = "Icon-Blueprint-For-Info";

			PrizeCardType cardType = placePrize.Prize.Cards[0];
			if (cardType == PrizeCardType.BLUE_CARD)
			{
				bgColor = prizeCategoryBackgroundColors[0];
			}
			else if (cardType == PrizeCardType.YELLOW_CARD)
			{
				bgColor = prizeCategoryBackgroundColors[1];
			}
			else if (cardType == PrizeCardType.BLACK_CARD)
			{
				bgColor = prizeCategoryBackgroundColors[2];
			}
		}
		else if (placePrize.Prize.__isset.coupons)
		{
			sprName = "Coupon-Icon-Small";
			// Coupons get a fully transparent background instead of a category color.
			bgColor = new Color(0f, 0f, 0f, 0f);
			amount = placePrize.Prize.Coupons.Count;
		}

		// Shows the count with no decimals, e.g. three cards give "x3".
		amountLbl.text = "x" + amount.ToString("0");

		UISpriteData spriteData = fgSprite.atlas.GetSprite(sprName);
		fgSprite.spriteName = sprName;

		// Scales the icon to 56 wide while keeping its aspect ratio, so a 112x80 sprite becomes
		// 56x40. If the atlas has no sprite of that name, the size is left unchanged.
		var adjustedSpriteWidth = 56;
		if (spriteData != null)
		{
			var adjustedSpriteHeight = Mathf.RoundToInt((float)adjustedSpriteWidth * spriteData.height / spriteData.width);
			fgSprite.SetDimensions(adjustedSpriteWidth, adjustedSpriteHeight);
		}
		bgSprite.color = bgColor;
	}

	#endregion

	#region Event handlers

	#endregion

	public override void OnBackPressed()
	{
		CloseScreen();
	}

	private void OnLeaderBoardLoaded(CarIntroLeaderboardResponse response)
	{
		if (response.__isset.playerEntry)
		{
			int rank = response.PlayerEntry.Rank;
			worldPositionLbl.text = (rank <= 0 ? "--/--" : rank.ToString());

			//
			// 플레이어 로컬 세이브 파일에 저장된 프로필 데이터의 순위도 동기화되도록 갱신을 해 준다.
			//

			if (eventModel != null && eventModel.CarIntroInfo != null)
			{
				// Every player car that has a car-introduction event gets the new rank, not only
				// the car of this event.
				foreach (PlayerCar localCar in settings.Profile.PlayerCars)
				{
					GameEvent gameCarIntroEvent = localCar.FindEventByType(EVTELIX.Network.Thrift.Model.EventType.CAR_INTRODUCTION);
					if (gameCarIntroEvent != null && gameCarIntroEvent.CarIntroInfo != null)
					{
						gameCarIntroEvent.CarIntroInfo.Rank = rank;
					}
				}
			}
		}

		if (response.__isset.leaderboard)
		{
			// Stage numbers come from the same source Init used, and stay null if neither is set.
			List<int> eventStageNumbers = null;
			if (eventModel != null)
			{
				eventStageNumbers = eventModel.EventStageNumbers;
			}
			else if (carIntroStats != null)
			{
				eventStageNumbers = carIntroStats.EventStagesNumbers;
			}

			foreach (LeaderboardEntry entry in response.Leaderboard)
			{
				// Race is one-based: it is shifted to zero-based for GetCurrentStage and the
				// result is shifted back, e.g. race 3 is looked up as index 2.
				entry.Race = RaceStageListController.GetCurrentStage(eventStageNumbers, entry.Race - 1) + 1;
			}

			Leaderboard = GetListElements(response.Leaderboard);
		}

		// The list is always cleared and rebuilt from Leaderboard, so a reply without a
		// leaderboard redraws the previous panels.
		playersList.Clear();

		foreach (List<LeaderboardEntry> list in Leaderboard)
		{
			// Each panel is stored as the item's custom data and handed to its
			// CarIntroLeaderboardListElement when the item is created.
			playersList.AddElement(false, list, item => {
				CarIntroLeaderboardListElement element = item.ItemBehaviour.GetComponent<CarIntroLeaderboardListElement>();
				element.Init(item.CustomData as List<LeaderboardEntry>);
			});
		}

		playersList.ForceAlign();
	}

	/// <summary>
	/// Splits entries into a first panel of up to 5 and further panels of up to 11. For example, 30
	/// entries give ranges 0-4, 5-15, 16-26 and 27-29, and an empty list yields one empty panel.
	/// </summary>
	private List<List<LeaderboardEntry>> GetListElements(List<LeaderboardEntry> entries)
	{
		int firstPanelSize = 5;
		int rowSize = 11;
		int firstPanelRows = entries.Count < firstPanelSize ? entries.Count : firstPanelSize;

		var panels = new List<List<LeaderboardEntry>>();

		panels.Add(entries.GetRange(0, firstPanelRows));

		if (entries.Count > firstPanelSize)
		{
			for (int i = firstPanelSize; i < entries.Count; i += rowSize)
			{
				int count = entries.Count < i + rowSize ? entries.Count - i : rowSize;
				panels.Add(entries.GetRange(i, count));
			}
		}

		return panels;
	}

	private void Update()
	{
		// gameEvent is not set in offline-race case

		if (eventModel == null)
		{
			return;
		}

		// If NextActivationTime is null, timeLeft stays zero, the label shows a zero countdown and
		// a forced close fires at once.
		TimeSpan timeLeft = default(TimeSpan);
		if (eventModel.NextActivationTime != null)
		{
			timeLeft = eventModel.NextActivationTime.Value - settings.CurrentServerTime;
		}

		timeLeftLbl.text = "labelTimeLeft".Localize() + " " + (eventModel.NextActivationTime == null ?
			DateUtils.LocalizedTimeLeft(settings.CurrentServerTime, settings.CurrentServerTime, "00FF00") :
			DateUtils.LocalizedTimeLeft(eventModel.NextActivationTime.Value, settings.CurrentServerTime, "00FF00"));

		if (timeLeft.TotalMilliseconds <= 0 && forceCloseIfEventExpires)
		{
			// Clearing the model first makes later frames return early, so the close happens only
			// once.
			eventModel = null;
			OnBackPressed();
		}
	}
}
