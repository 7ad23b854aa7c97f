/*
 * Implements the Facebook client over the Facebook Unity SDK. Every public call goes through
 * InitAndRun. If the SDK is already initialised, the action runs at once; otherwise the SDK is
 * initialised, the app activated and then the action run. A failed init is logged and the action
 * dropped. Login hands the access token string and user id to onSuccess, asking for read
 * permissions when no session exists. On failure it passes a FacebookException to the injected
 * error handler, with a retry of Login.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;

public class FacebookClientNative: FacebookClient
{
    [Inject]
    private ErrorHandler errorHandler;

    public FacebookClientNative()
    {
    }

    private void InitAndRun(Action action)
    {
        if (FB.IsInitialized)
        {
            action.Fire();
        }
        else
        {
            FB.Init(() =>
            {
                // The init callback checks again because it can run without the SDK having become
                // initialised.
                if (FB.IsInitialized)
                {
                    FB.ActivateApp();
                    action.Fire();
                }
                else
                {
                    Log.ReleaseInfo("Failed to Initialize the Facebook SDK");
                }
            });
        }
    }

    public override void Logout()
    {
        InitAndRun(() =>
        {
            if (FB.IsLoggedIn)
            {
                FB.LogOut();
            }
        });
    }

    public override void LogPurchase(string productId, float amount, string currency)
    {
        InitAndRun(() =>
        {
            var parameters = new Dictionary<string, object> {{"ProductID", productId}};
            FB.LogPurchase(amount, currency, parameters);
        });
    }

    public override void Login(Action<string, string> onSuccess)
    {
        InitAndRun(() =>
        {
            Log.ReleaseInfo("Inited");
            if (FB.IsLoggedIn)
            {
                onSuccess(AccessToken.CurrentAccessToken.TokenString, AccessToken.CurrentAccessToken.UserId);
            }
            else
            {
                var perms = new List<string>() {"public_profile, email"};
                FB.LogInWithReadPermissions(perms, (ILoginResult result) =>
                {
                    if (FB.IsLoggedIn)
                    {
                        onSuccess(AccessToken.CurrentAccessToken.TokenString, AccessToken.CurrentAccessToken.UserId);
                    }
                    else
                    {
                        errorHandler.Handle(new FacebookException(result), () => Login(onSuccess));
                    }
                });
            }
        });
    }
}
