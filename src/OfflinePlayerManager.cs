using System;
using EVTELIX.Network.Thrift.Model;

// Offline there is no mail to send; a like marks the page liked and pays its reward, and profile changes go
// straight onto the profile.
public class OfflinePlayerManager : PlayerManager
{
    public override void PasswordRecovery(string loginOrEmail, Action<bool> onSuccess)
    {
        onSuccess.Fire(false);
    }

    [Inject]
    private ResponseHandler responseHandler;

    // The page counts as liked, and the reward and the mark come as the server's profile update would.
    public override void SavePageLike(SocialNetwork socialNetwork, Action onSuccess)
    {
        var reward = GetSocialNetworkLikeReward(socialNetwork);
        var update = new Profile();
        if (reward != null)
        {
            update.Funds = Settings.Profile.Funds + reward.Amount;
            update.PremiumFunds = Settings.Profile.PremiumFunds + reward.PremiumAmount;
        }
        switch (socialNetwork)
        {
            case SocialNetwork.FACEBOOK:
                update.FacebookLiked = true;
                break;
            case SocialNetwork.TWITTER:
                update.TwitterFollowed = true;
                break;
            case SocialNetwork.YOUTUBE:
                update.YoutubeSubscribed = true;
                break;
            case SocialNetwork.INSTAGRAM:
                update.InstagramFollowed = true;
                break;
            case SocialNetwork.TELEGRAM:
                update.TelegramFollowed = true;
                break;
            case SocialNetwork.NN_COMMUNITY:
                update.NnCommunityJoined = true;
                break;
        }
        responseHandler.Profile(update);
        onSuccess.Fire();
    }

    public override void UpdateProfile(UpdateProfileRequest request, Action onSuccess, Action<Exception> onFailure = null)
    {
        var profile = Settings.Profile;
        if (request.__isset.email)
        {
            profile.Email = request.Email;
        }
        if (request.__isset.facebookId)
        {
            profile.FacebookId = request.FacebookId;
        }
        if (request.__isset.googleId)
        {
            profile.GoogleId = request.GoogleId;
        }
        if (request.__isset.clan)
        {
            profile.Clan = request.Clan;
        }
        onSuccess.Fire();
    }
}
