/*
 * Asks the player to confirm paying the entry fee for an underground challenge with the current
 * car. OnAwake shows the car and fee. OnConfirm checks funds and prepares the race on the server,
 * then opens the ready room or returns to the briefing. The confirmed flag is shared by
 * OnChangeCar and PrepareRace, so only the first of the two actions takes effect.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class VMUndergroundConfirmationPopup : ViewModelWithContextAbstract
{
	[Inject]
	private TickersManager tickersManager;

	[Inject]
	private CarAssetManager carAssetManager;

	[Inject]
	private GameEventManager gameEventManager;

	[SerializeField]
	private UILabel entryFeeLabel;

	private NDataUndergroundOpponent context;

	private bool confirmed;

	protected override void OnAwake()
	{
		EVTELIX.PlayerCars.PlayerCar currentCar = settings.Profile.PlayerCars.CurrentCar;
		GameEventModel gameEventData = gameEventManager.GameEventsList.GetGameEventData(EVTELIX.Network.Thrift.Model.EventType.UNDERGROUND_CHALLENGE, true);
		context = new NDataUndergroundOpponent();
		RootContext.SetContext(context);
		context.UpperPrompt = "labelConfirmationPart1".Localize(gameEventData.EntranceFee);
		context.CarName = currentCar.VisualName;
		context.CarPoints = currentCar.CarRank;
		context.CarBrandImage = carAssetManager.GetBrandLogo(currentCar.BrandName);
		context.CarClassIcon = new CarClassTier
		{
			CarClass = currentCar.Class,
			Tier = currentCar.Tier
		};
		context.CarImage = carAssetManager.GetCarThumbnail(currentCar);
		entryFeeLabel.text = gameEventData.EntranceFee;
	}

	public void OnChangeCar()
	{
		if (confirmed)
		{
			return;
		}
		confirmed = true;
		uiManager.LoadScene(SceneName.Garage);
	}

	public void OnConfirm()
	{
		GameEvent eventToPrepare = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EVTELIX.Network.Thrift.Model.EventType.UNDERGROUND_CHALLENGE);
		Price price = eventToPrepare.ParticipationCost;
		// The recalculated cost copies only the plain Amount, with no premium part.
		eventToPrepare.RecalculatedParticipationCost = new Price
		{
			Amount = price.Amount
		};
		if (!price.IsEnoughFunds(settings.Profile))
		{
			CloseScreen(delegate
			{
				uiManager.Open<NotEnoughFundsController>();
			});
		}
		else
		{
			PrepareRace(eventToPrepare);
		}
	}

	/// <summary>
	/// Pays as much of the cost as possible from funds and turns the shortfall into premium units,
	/// capped at PremiumAmount. With Amount 1000, PremiumAmount 10 and funds 700: Amount becomes
	/// 700, the shortfall is 300, the rate is 100, and premium is 3 plus 0, which is 3.
	/// </summary>
	public static Price CalcParticipationPaymentInPremium(Price participationCost, int funds)
	{
		Price result = new Price
		{
			Amount = Mathf.Min(participationCost.Amount, funds)
		};
		int num = participationCost.Amount - result.Amount;
		if (participationCost.PremiumAmount > 0)
		{
			int num2 = participationCost.Amount / participationCost.PremiumAmount;
			result.PremiumAmount = Mathf.Min(num / num2 + num % num2, participationCost.PremiumAmount);
		}
		return result;
	}

	private void PrepareRace(GameEvent gameEvent)
	{
		if (confirmed)
		{
			return;
		}
		confirmed = true;
		// Input stays locked until the server answers, on success or on failure.
		UIManager.InputLock inputLock = uiManager.LockInput();
		gameEventManager.PrepareRace(gameEvent, delegate
		{
			inputLock.Unlock();
			gameEvent.FirstRestrictionError = gameEvent.RacePrepareResponse.EventRestrictionCheckError;
			// A record-time restriction on the chosen manual distance, with a negative value at
			// that distance's index, means no opponent was found. In that case a ticker shows it
			// and the popup goes back to the briefing.
			if (gameEvent.FirstRestrictionError != null && gameEvent.FirstRestrictionError.ErrorCode == RestrictionErrorCode.INVALID_RECORD_RACE_TIME && gameEvent.FirstRestrictionError.RestrictedDistances.Contains(gameEvent.ManualDistance.Value))
			{
				int index = gameEvent.FirstRestrictionError.RestrictedDistances.IndexOf(gameEvent.ManualDistance.Value);
				if (gameEvent.FirstRestrictionError.Restrictions[index] < 0)
				{
					tickersManager.ShowLocalizedMessage("labelOpponentNotFound".Localize());
					OnBackPressed();
				}
			}
			else
			{
				CloseScreen(delegate
				{
					uiManager.Open<VMUndergroundReadyRoom>();
				});
			}
		}, delegate(System.Exception e)
		{
			inputLock.Unlock();
			// Network errors leave the popup open. Any other error returns to the briefing.
			if (!ErrorHandler.IsNetworkError(e))
			{
				OnBackPressed();
			}
		});
	}

	public override void OnBackPressed()
	{
		CloseScreen(delegate
		{
			uiManager.Open<EventBriefingUndergroundChallengeController>();
		});
	}
}
