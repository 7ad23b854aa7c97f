using System;
using EVTELIX.Network.Thrift.Model;

// Offline there is no mail to send; likes pay their reward and profile changes go straight onto the profile.
public class OfflinePlayerManager : PlayerManager
{
    public override void PasswordRecovery(string loginOrEmail, Action<bool> onSuccess)
    {
        onSuccess.Fire(false);
    }

    public override void SavePageLike(SocialNetwork socialNetwork, Action onSuccess)
    {
        var reward = GetSocialNetworkLikeReward(socialNetwork);
        if (reward != null)
        {
            Settings.Profile.Funds += reward.Amount;
            Settings.Profile.PremiumFunds += reward.PremiumAmount;
        }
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
