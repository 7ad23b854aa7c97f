using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

[Serializable]
[DebuggerStepThrough]
[GeneratedCode("xsd", "4.6.1055.0")]
[XmlType(AnonymousType = true)]
public class InfoPopupConfigurationPageButton
{
	[Inject]
    private UIManager uiManager;

	[Inject]
    private Settings settings;

    [Inject]
    private ShopFilter shopFilter;

    [Inject]
    private VipManager vipManager;

    private string[] carBrandsField;

    private string[] tuningAteliersField;

    private CarClassTierCodeType[] carClassTierCodesField;

    private string[] carIdsField;

    private string buttonNameField;

    private InfoPopupConfigurationPageButtonButtonType buttonTypeField;

    [XmlArray(Form = XmlSchemaForm.Unqualified)]
    [XmlArrayItem("CarBrand", Form = XmlSchemaForm.Unqualified, DataType = "integer", IsNullable = false)]
    public string[] CarBrands
    {
        get
        {
            return carBrandsField;
        }
        set
        {
            carBrandsField = value;
        }
    }

    [XmlArray(Form = XmlSchemaForm.Unqualified)]
    [XmlArrayItem("TuningAtelier", Form = XmlSchemaForm.Unqualified, DataType = "integer", IsNullable = false)]
    public string[] TuningAteliers
    {
        get
        {
            return tuningAteliersField;
        }
        set
        {
            tuningAteliersField = value;
        }
    }

    [XmlArray(Form = XmlSchemaForm.Unqualified)]
    [XmlArrayItem("CarClassTierCode", Form = XmlSchemaForm.Unqualified, IsNullable = false)]
    public CarClassTierCodeType[] CarClassTierCodes
    {
        get
        {
            return carClassTierCodesField;
        }
        set
        {
            carClassTierCodesField = value;
        }
    }

    [XmlArray(Form = XmlSchemaForm.Unqualified)]
    [XmlArrayItem("CarId", Form = XmlSchemaForm.Unqualified, DataType = "integer", IsNullable = false)]
    public string[] CarIds
    {
        get
        {
            return carIdsField;
        }
        set
        {
            carIdsField = value;
        }
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public string ButtonName
    {
        get
        {
            return buttonNameField;
        }
        set
        {
            buttonNameField = value;
        }
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public InfoPopupConfigurationPageButtonButtonType ButtonType
    {
        get
        {
            return buttonTypeField;
        }
        set
        {
            buttonTypeField = value;
        }
    }

    public void Init()
    {
        DependencyInjector.Inject(this);

        CheckCustomButtonActionIsUnlocked();
    }

    private void CheckCustomButtonActionIsUnlocked()
    {
        switch(ButtonType)
        {
            case InfoPopupConfigurationPageButtonButtonType.MARKET:
            case InfoPopupConfigurationPageButtonButtonType.STORAGE:
            case InfoPopupConfigurationPageButtonButtonType.CAR_DEALER:
                if(!settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE))
                {
                    SetCustomButtonToCloseButton();
                }
                break;
            case InfoPopupConfigurationPageButtonButtonType.UPGRADES:
                //add check for blown motor from upgrades levelup challenge
                if(!settings.Profile.Locks.IsUnlocked(UnlockableContent.UPGRADE) 
                   || settings.Profile.PlayerCars.CurrentCar.EngineBlown)
                {
                    SetCustomButtonToCloseButton();
                }
                break;
            case InfoPopupConfigurationPageButtonButtonType.CAR_CUSTOMIZE:
                //add check for blown motor from customization levelup challenge
                if(!settings.Profile.Locks.IsUnlocked(UnlockableContent.CUSTOMIZATION) 
                   || settings.Profile.PlayerCars.CurrentCar.EngineBlown)
                {
                    SetCustomButtonToCloseButton();
                }
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_VIP:
                if(!vipManager.IsVipConfigActive())
                {
                    SetCustomButtonToCloseButton();
                }
                break;
        }
    }

    private void SetCustomButtonToCloseButton()
    {
        ButtonType = InfoPopupConfigurationPageButtonButtonType.CLOSE;
        ButtonName = null;
    }

    public void OnClick()
    {
        switch (ButtonType)
        {
            case InfoPopupConfigurationPageButtonButtonType.CAR_DEALER:
                GoToCarDealer();
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_HOME:
                uiManager.ActiveScreen.CloseScreen(() => uiManager.GetScreen<LobbyScreen>().GoToPage(LobbyPage.Home));
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_PREMIUM:
                uiManager.ActiveScreen.CloseScreen(() => uiManager.GetScreen<LobbyScreen>().GoToPage(LobbyPage.Premium));
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_GARAGE:
                uiManager.ActiveScreen.CloseScreen(() => uiManager.GetScreen<LobbyScreen>().GoToPage(LobbyPage.Garage));
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_MULTIPLAYER:
                uiManager.ActiveScreen.CloseScreen(() => uiManager.GetScreen<LobbyScreen>().GoToPage(LobbyPage.LiveRace));
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_CAREER:
                uiManager.ActiveScreen.CloseScreen(() => uiManager.GetScreen<LobbyScreen>().GoToPage(LobbyPage.Events));
                break;
            case InfoPopupConfigurationPageButtonButtonType.CAR_CUSTOMIZE:
                if(settings.Profile.PlayerCars.IsTuningAtelierCarSelected())
                {
                    uiManager.ActiveScreen.CloseScreen();
                }
                else
                {
                    uiManager.LoadScene(SceneName.Customization);
                }

                break;
            case InfoPopupConfigurationPageButtonButtonType.MARKET:
                uiManager.ActiveScreen.CloseScreen(() => uiManager.Open<VMInventory>(null, false /* dont restore popup */));
                break;
            case InfoPopupConfigurationPageButtonButtonType.STORAGE:
                uiManager.ActiveScreen.CloseScreen(() =>
                {
                    var vmInventory = uiManager.Open<VMInventory>(null, false /* dont restore popup */);
                    vmInventory.StartTabOverride = VMInventory.MarketTab.Storage;
                });
                break;
            case InfoPopupConfigurationPageButtonButtonType.UPGRADES:
                uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage);
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_GOLD:
                uiManager.ActiveScreen.CloseScreen(() =>
                {
                    var premiumScreen = uiManager.Open<PremiumScreen>(null, false);
                    premiumScreen.SelectPage(0);
                });
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_CREDITS:
                uiManager.ActiveScreen.CloseScreen(() =>
                {
                    var premiumScreen = uiManager.Open<PremiumScreen>(null, false);
                    premiumScreen.SelectPage(1);
                });
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_CRATES:
                uiManager.ActiveScreen.CloseScreen(() =>
                {
                    var premiumScreen = uiManager.Open<PremiumScreen>(null, false);
                    premiumScreen.SelectPage(2);
                });
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_LUX:
                uiManager.ActiveScreen.CloseScreen(() =>
                {
                    var premiumScreen = uiManager.Open<PremiumScreen>(null, false);
                    premiumScreen.SelectPage(3);
                });
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_SUBSCR:
                uiManager.ActiveScreen.CloseScreen(() =>
                {
                    var shopProductListScreen = uiManager.Open<ProductListPopupScreen>(null, false);
                    shopProductListScreen.gameObject.AddComponent<ProductListSubscriptions>().Init(shopProductListScreen);
                });
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_UNLOCK:
                uiManager.ActiveScreen.CloseScreen(() =>
                {
                    var premiumScreen = uiManager.Open<SpecialTilePopupScreen>(null, false);
                    premiumScreen.Init(null);
                });
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_VIP:
                uiManager.ActiveScreen.CloseScreen(() => vipManager.ShowVipScreen(null));
                break;
            default:
                uiManager.ActiveScreen.CloseScreen();
                break;
		}
    }

    public string GetDefaultButtonName()
    {
        var buttonName = string.Empty;

        switch (ButtonType)
        {
            case InfoPopupConfigurationPageButtonButtonType.CAR_DEALER:
                buttonName = LocalizationExtensions.Localize("buttonLabelCarDealer");
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_HOME:
                buttonName = LocalizationExtensions.Localize("labelLobbyButtonHome");
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_PREMIUM:
                buttonName = LocalizationExtensions.Localize("labelLobbyButtonOffers");
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_GARAGE:
                buttonName = LocalizationExtensions.Localize("buttonLabelGarage");
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_MULTIPLAYER:
                buttonName = LocalizationExtensions.Localize("labelLobbyButtonLiveRace");
                break;
            case InfoPopupConfigurationPageButtonButtonType.LOBBY_CAREER:
                buttonName = LocalizationExtensions.Localize("labelLobbyButtonEvents");
                break;
            case InfoPopupConfigurationPageButtonButtonType.CAR_CUSTOMIZE:
                buttonName = LocalizationExtensions.Localize("buttonLabelCustomize");
                break;
            case InfoPopupConfigurationPageButtonButtonType.MARKET:
                buttonName = LocalizationExtensions.Localize("btnLabelMarket");
                break;
            case InfoPopupConfigurationPageButtonButtonType.STORAGE:
                buttonName = LocalizationExtensions.Localize("labelTabStorage");
                break;
            case InfoPopupConfigurationPageButtonButtonType.UPGRADES:
                buttonName = LocalizationExtensions.Localize("labelBoxNameBasicCardsTitle");
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_GOLD:
                buttonName = LocalizationExtensions.Localize("labelPremiumStoreGold");
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_CREDITS:
                buttonName = LocalizationExtensions.Localize("labelPremiumStoreCredits");
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_CRATES:
                buttonName = LocalizationExtensions.Localize("labelPremiumStoreCrates");
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_LUX:
                buttonName = LocalizationExtensions.Localize("labelPremiumStoreLux");
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_SUBSCR:
                buttonName = LocalizationExtensions.Localize("labelPremiumStoreSubscription");
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_UNLOCK:
                buttonName = LocalizationExtensions.Localize("labelPremiumStoreUnlock");
                break;
            case InfoPopupConfigurationPageButtonButtonType.PREMIUM_STORE_VIP:
                buttonName = LocalizationExtensions.Localize("labelPremiumStoreVip");
                break;
            default:
                buttonName = LocalizationExtensions.Localize("closeBtn");
                break;
        }

        return buttonName;
    }

    private void GoToCarDealer()
    {
        shopFilter.Reset();

        if (CarIds != null && CarIds.Length > 0)
        {
            var intArray = CarIds
                .Select(s => Convert.ToInt32(s))
                .ToArray();

            shopFilter.SetModelIdsFilter(intArray);
        }

        if (CarBrands != null && CarBrands.Length > 0)
        {
            var intArray = CarBrands
                .Select(s => Convert.ToInt32(s))
                .ToArray();

            shopFilter.SetBrandsFilter(intArray);
        }

        if (TuningAteliers != null && TuningAteliers.Length > 0)
        {
            var intArray = TuningAteliers
                .Select(s => Convert.ToInt32(s))
                .ToArray();

            shopFilter.SetTuningAteliersFilter(intArray);
        }

        if (CarClassTierCodes != null)
        {
            CarClassTier[] carClassTiersArray = new CarClassTier[CarClassTierCodes.Length];
            for (int i = 0; i < CarClassTierCodes.Length; i++)
            {
                CarClassTierCode carClassTierCode =
                    (CarClassTierCode)Enum.Parse(typeof(CarClassTierCode), CarClassTierCodes[i].ToString());
                carClassTiersArray[i] = network_commonConstants.CAR_CLASS_TIER[carClassTierCode];
            }

            shopFilter.SetClassTiersFilter(carClassTiersArray);
        }

        uiManager.LoadScene(SceneName.Shop);

    }
}
