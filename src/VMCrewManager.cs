/*
 * Runs the crew manager screen, where the player picks how many races the manager covers. OnStart
 * builds the binding context, hooks and applies the selection change, sets consumable icons from
 * the realtime bet event and clears the manager ready mark. Accepting goes through the crew
 * manager's use flow, then checks funds for the option price plus the unlock price. It then
 * activates the manager and closes with a ticker message.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class VMCrewManager : DeprecatedViewModelAbstract
{
	/// <summary>
	/// Race counts of the four options; UseManager maps them to price ids.
	/// </summary>
	private const int OPT_1 = 5;
	private const int OPT_2 = 10;
	private const int OPT_3 = 50;
	private const int OPT_4 = 200;
	
	[Inject]
	private CrewManager crewManager;
	[Inject]
    private GameEventManager gameEventManager;
	[Inject]
	private TickersManager tickersManager;
	
	private NDataManagerContext context;

	[UnityEngine.SerializeField] private NoBindingButton acceptButton;
	
	[UnityEngine.SerializeField] private UISprite[] consumableIcons;

	protected override void OnStart()
	{
		context = new NDataManagerContext
		{
			SelectedVariant = OPT_1,
			Label3 = "labelManagerVariant".Localize(OPT_1),
			Label10 = "labelManagerVariant".Localize(OPT_2),
			Label50 = "labelManagerVariant".Localize(OPT_3),
			Label200 = "labelManagerVariant".Localize(OPT_4),
			Prompt = "labelManagerActionDescription".Localize(5),
			RacesLeft = "labelManagerRacesLeft".Localize(settings.Profile.ManagerRacesCount),
			Price10 = settings.GetPrice(network_crewConstants.CREW_MANAGER_10_RACES_PRICE_ID).PremiumAmount,
			Price50 = settings.GetPrice(network_crewConstants.CREW_MANAGER_50_RACES_PRICE_ID).PremiumAmount,
			Price200 = settings.GetPrice(network_crewConstants.CREW_MANAGER_200_RACES_PRICE_ID).PremiumAmount,
			ManagerImage = crewManager.CreateCrewMemberProperty(CrewSpeciality.MANAGER)
		};
		// Subscribing keeps later clicks in sync; the direct call sets the initial prompt and
		// button state.
		context.SelectedVariantProperty.OnChange += OnSelectedVariantChange;
		OnSelectedVariantChange();
		RootContext.SetContext(context);
		SetConsumableIcons();
		settings.Profile.CrossSessionData.CrewMemberManagerReadyMark = false;
	}

	private void SetConsumableIcons()
	{
		GameRealtimeBetEventModel eventData = gameEventManager.GameEventsList.GetGameEventData(EventType.REALTIME_BET, true) as GameRealtimeBetEventModel;
		if (eventData == null)
		{
			return;
		}
		Dictionary<Consumable, int> consumables = eventData.AwardsData.RewardConsumables;
		if (consumables == null)
		{
			return;
		}
		// Takes the first key the dictionary enumerates; the default is kept only when it is
		// empty.
		Consumable consumable = Consumable.ENGINE_UPGRADE_KIT;
		foreach (var pair in consumables)
		{
			consumable = pair.Key;
			break;
		}
		
		foreach (UISprite icon in consumableIcons)
		{
			icon.spriteName = "Consumable-" + consumable;
		}
	}

	public void On3RacesClicked()
	{
		context.SelectedVariant = OPT_1;
	}

	public void On10RacesClicked()
	{
		context.SelectedVariant = OPT_2;
	}

	public void On50RacesClicked()
	{
		context.SelectedVariant = OPT_3;
	}

	public void On200RacesClicked()
	{
		context.SelectedVariant = OPT_4;
	}

	private void OnSelectedVariantChange()
	{
		context.Prompt = "labelManagerActionDescription".Localize(context.SelectedVariant);
		if (context.SelectedVariant == OPT_1)
		{
			// The first option is limited: once the profile's manager race count reaches the
			// configured free limit, accept is disabled with an explanation label.
			bool maxRacesUsed = settings.Profile.ManagerRacesCount >= settings.Config.FreeManagerRacesLimit;
			acceptButton.SetEnabled(!maxRacesUsed, "labelEnoughDoublePrizesAlready");
		}
		else
		{
			acceptButton.SetEnabled(true, null);
		}
	}

	public void OnAcceptClicked()
	{
		crewManager.UseCrewMember(CrewSpeciality.MANAGER, price =>
		{
			// If the screen is not shown yet, UseManager waits for OnShown.
			if (Shown)
			{
				UseManager(price);
			}
			else
			{
				OnShown += () => UseManager(price);
			}
		}, () =>
		{
		});
	}

	private void UseManager( Price unlockPrice )
	{
		// Only options two to four map to a price id; the first yields null and an empty Price.
		int? itemPriceId = context.SelectedVariant == OPT_2
			? network_crewConstants.CREW_MANAGER_10_RACES_PRICE_ID
			: context.SelectedVariant == OPT_3 
				? network_crewConstants.CREW_MANAGER_50_RACES_PRICE_ID 
				: context.SelectedVariant == OPT_4 
					? network_crewConstants.CREW_MANAGER_200_RACES_PRICE_ID
					: (int?)null;
		Price itemPrice = itemPriceId.HasValue ? settings.GetPrice(itemPriceId.Value) : new Price();
		// OnBackPressed is passed as the alternative callback, which closes the screen.
		crewManager.CheckEnoughFunds(itemPrice, unlockPrice, settings.Profile.PlayerCars.CurrentCar.StockCar, price =>
		{
			crewManager.UseCrewManager(price, itemPriceId, () =>
			{
				tickersManager.ShowMessage("labelManagerMultipActivTicker");
				CloseScreen();
			});
		}, OnBackPressed);
	}
	
	public override void OnBackPressed()
	{
		CloseScreen();
	}
}
