/*
 * Shows the reward for following one social network and stays visible only while a profile exists
 * that is not yet subscribed to it.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using Settings = EVTELIX.Settings;

public class SocialNetworkBtn : MonoBehaviour
{
    [Inject]
    Settings settings;
    [Inject]
    PlayerManager playerManager;
    [SerializeField]
    Text amountText;
    [SerializeField]
    SocialNetwork socialNetwork;

    void Awake()
    {
        DependencyInjector.Inject(this);
        var price = playerManager.GetSocialNetworkLikeReward(socialNetwork);
        if (price == null)
        {
            // With no configured reward the button hides and skips both the amount and the
            // subscription check.
            gameObject.SetActive(false);
        }
        else
        {
            amountText.ShowSingleCurrency(price);
            CheckState();
        }
    }

    void OnApplicationPause(bool pause)
    {
        // Rechecked on return to the app, so a follow made outside it hides the button.
        if (!pause)
        {
            CheckState();
        }
    }
    void CheckState()
    {
        gameObject.SetActive(settings.Profile != null && !settings.Profile.IsSubscribed(socialNetwork));
    }

}
