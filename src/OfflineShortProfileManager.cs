/*
 * Answers short-profile and visibility requests from the local profile alone and calls onSuccess
 * synchronously. onFailure is never used.
 */
using System;
using System.Linq;
using EVTELIX.Network.Thrift.Model;

// Short profiles are built from the local profile; hiding it is charged from its funds.
public class OfflineShortProfileManager : ShortProfileManager
{
    protected override void GetShortProfile(long profileId, Action<GetShortProfileResponse> onSuccess, Action<Exception> onFailure)
    {
        var profile = Settings.Profile;
        // Any id other than the local profile's gets the fixed opponent name, but every other
        // field, cars and likes included, is copied from the local profile.
        onSuccess(new GetShortProfileResponse
        {
            Profile = new ShortProfile
            {
                Id = profileId,
                Username = profileId == profile.Id ? profile.Username : "Opponent Racer",
                CountryId = profile.CountryId,
                TimeCreated = profile.TimeCreated,
                License = profile.License,
                ActivePlayerCarsCount = profile.PlayerCars.Count(),
                PlayerCarLikes = profile.Thrift.PlayerCarLikes,
                PlayerCarWinRatios = profile.CarWinRatio
            }
        });
    }

    protected override void SetProfileVisibility(bool hideProfile, Price price, Action onSuccess, Action<Exception> onFailure)
    {
        // A null price makes the change free. The hide flag itself is not stored here, and no
        // balance check is made before the funds are reduced.
        if (price != null)
        {
            Settings.Profile.Funds -= price.Amount;
            Settings.Profile.PremiumFunds -= price.PremiumAmount;
        }
        onSuccess.Fire();
    }
}
