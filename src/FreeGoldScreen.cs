/*
 * Offers premium currency for following the game on social services. Each button records which
 * network was chosen, logs it, then either saves the like on the server before opening the page
 * or, for a missing or already subscribed profile, opens the page at once. When the app resumes, a
 * still-pending network shows a reward ticker and is cleared.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;

public class FreeGoldScreen : ScreenController
{
    [Inject]
    Analytics analytics;
    [Inject]
    PlayerManager playerManager;
    [Inject]
    TickersManager tickersManager;
    [SerializeField]
    GameObject fbRoot;
    [SerializeField]
    GameObject telegramRoot;
    SocialNetwork? likedSocialNetwork;

    protected override void Awake()
    {
        base.Awake();
        // The Facebook block is shown and the Telegram block hidden each time the screen wakes.
        fbRoot.SetActive(true); 
        telegramRoot.SetActive(false);
    }
    void OnApplicationPause(bool pause)
    {
        // Pause false means returning to the app; only the save path of GiveMoneyForSubscribe
        // leaves likedSocialNetwork set by then.
        if (pause || !likedSocialNetwork.HasValue)
        {
            return;
        }

        if (playerManager.GetSocialNetworkLikeReward(likedSocialNetwork.Value).PremiumAmount > 0)
        {
            tickersManager.ShowMessage("labelAdvCommonTicker");
        }
        likedSocialNetwork = null;
    }

    void GiveMoneyForSubscribe(Action onSuccess)
    {
        if (!likedSocialNetwork.HasValue)
        {
            return;
        }

        // Without a profile, the network is cleared and the page opens with no like saved.
        if (settings.Profile != null && !settings.Profile.IsSubscribed(likedSocialNetwork.Value))
        {
            // The page is opened by the callback handed to SavePageLike rather than immediately.
            playerManager.SavePageLike(likedSocialNetwork.Value, onSuccess);
        }
        else
        {
            likedSocialNetwork = null;
            onSuccess.Invoke();
        }
    }

    public void FBLike()
    {
        likedSocialNetwork = SocialNetwork.FACEBOOK;
        analytics.LogSocialAction("Facebook", "Like");
        // The native app link is used when the app is installed; otherwise the web page opens.
        GiveMoneyForSubscribe(() => Application.OpenURL(systemTools.IsFacebookAppAvailable() ?
                "fb://facewebmodal/f?href=https://www.facebook.com/ExampleRacingOnline" :
                "https://www.facebook.com/ExampleRacingOnline"));
    }

    public void TWLike()
    {

        likedSocialNetwork = SocialNetwork.TWITTER;
        analytics.LogSocialAction("Twitter", "Follow");
        GiveMoneyForSubscribe(() => Application.OpenURL(systemTools.IsTwitterAppAvailable() ? "twitter://user?screen_name=Example_Game" : "https://mobile.twitter.com/Example_Game"));
    }

    public void YTLike()
    {
        likedSocialNetwork = SocialNetwork.YOUTUBE;
        analytics.LogSocialAction("YouTube", "Subscribe");
        GiveMoneyForSubscribe(() => Application.OpenURL(systemTools.IsYoutubeAppAvailable() ? "vnd.youtube://www.youtube.com/subscription_center?add_user=examplestudio" : "https://www.youtube.com/subscription_center?add_user=examplestudio"));
    }

    public void InstagramLike()
    {
        likedSocialNetwork = SocialNetwork.INSTAGRAM;
        analytics.LogSocialAction("Instagram", "Follow");
        GiveMoneyForSubscribe(() => Application.OpenURL("https://instagram.com/exampleracinggame/"));
    }
    public void TelegramFollow()
    {
        likedSocialNetwork = SocialNetwork.TELEGRAM;
        analytics.LogSocialAction("Iran_Telegram", "Follow");
        GiveMoneyForSubscribe(() => Application.OpenURL("https://t.me/ExampleChannel"));
    }
}
