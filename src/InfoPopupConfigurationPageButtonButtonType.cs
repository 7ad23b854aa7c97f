using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

/// <summary>
/// What an info popup page's button does; CLOSE (the default) only closes the popup.
/// </summary>
[Serializable]
[GeneratedCode("xsd", "4.6.1055.0")]
[XmlType(AnonymousType = true)]
public enum InfoPopupConfigurationPageButtonButtonType
{
    CLOSE,
    CAR_DEALER,
    LOBBY_HOME,
    LOBBY_PREMIUM,
    LOBBY_GARAGE,
    LOBBY_MULTIPLAYER,
    LOBBY_CAREER,
    CAR_CUSTOMIZE,
    MARKET,
    STORAGE,
    UPGRADES,
    PREMIUM_STORE_GOLD,
    PREMIUM_STORE_CREDITS,
    PREMIUM_STORE_CRATES,
    PREMIUM_STORE_LUX,
    PREMIUM_STORE_SUBSCR,
    PREMIUM_STORE_UNLOCK,
    PREMIUM_STORE_VIP,
}
