/*
 * Keeps the local player profile in step with the server and relays account changes (password,
 * linked Facebook and Google accounts, clan, social rewards, ticker acknowledgements) as requests
 * through the injected client. PostConstruct subscribes to resume and synchronization-lost events,
 * and Dispose removes the same handlers. Sync is the shared path: it merges the response into
 * Settings, persists when tracked fields arrived, stamps lastSyncDateTime, optionally confirms,
 * and may refresh team data before reporting success. Profile edits go through UpdateProfile, and
 * each caller changes the local profile only inside the success callback.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network;
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using Settings = EVTELIX.Settings;

public class PlayerManager : IDisposable
{
    [Inject] protected Settings Settings;
    [Inject] private Client client;
    [Inject] private UIManager uiManager;
    [Inject] private TeamsManager teamsManager;
    [Inject] private FacebookClient facebookClient;
    [Inject] private ApplicationEventDispatcher eventDispatcher;
    [Inject] private GooglePlusLoginHelper googlePlusLoginHelper;

    /// <summary>
    /// Time of the last successful Sync in UTC. It starts at DateTime.MinValue, so the first silent
    /// sync after start-up always passes the 60-second check.
    /// </summary>
    private DateTime lastSyncDateTime;

    private void PostConstruct()
    {
        eventDispatcher.OnResume += this.SyncSilently;
        eventDispatcher.OnSynchronizationLost += this.SyncSilently;
    }
    
    public void Dispose()
    {
        eventDispatcher.OnResume -= this.SyncSilently;
        eventDispatcher.OnSynchronizationLost -= this.SyncSilently;
    }
    
    /// <summary>
    /// Background sync triggered by app events. It does nothing without a profile, while pause
    /// handling is disabled, on the "First" scene or in a race, or when the last successful sync
    /// was 60 seconds ago or less.
    /// </summary>
    private void SyncSilently()
    {
        if (Settings.Profile == null || eventDispatcher.OnPauseDisabled)
        {
            return;
        }
        
        var currentSceneName = SceneExtensions.CurrentSceneName;
        if (currentSceneName == "First" || SceneExtensions.IsRaceScene())
        {
            return;
        }

        // Example: last sync 45 s ago gives 45 > 60 = false and nothing is sent; 90 s ago gives
        // true and Sync runs.
        var excessTimeSinceLastSync = DateTime.UtcNow - lastSyncDateTime;
        var needSynchronizeAfterPause = excessTimeSinceLastSync.TotalSeconds > 60d;
        if (needSynchronizeAfterPause)
        {
            // Success and failure both end in OnSilentSync, so the loading indicator is hidden
            // either way.
            this.Sync(OnSilentSync, e => OnSilentSync());
        }
    }

    private void OnSilentSync()
    {
        uiManager.Loading.Hide();
    }

    public void InvalidateActiveSession()
    {
        this.client.ResetTransportState();
    }
        
    public void LogoutFromFacebook()
    {
        this.facebookClient.Logout();
    }

    /// <summary>
    /// On failure, onFailure goes straight to the client and none of the steps below run.
    /// lastSyncDateTime is only updated on success.
    /// </summary>
    public void Sync(Action onSuccess, Action<Exception> onFailure = null)
    {
        this.client.Send<SyncRequest, SyncResponse>(Operation.SYNC, new SyncRequest(),
            response =>
            {
                // Settings must absorb the response before PersistSettingsIfChanged and the team
                // checks below, because those read the updated profile.
                Settings.Update(response);
                PersistSettingsIfChanged(response);
                
                lastSyncDateTime = DateTime.UtcNow;

                // When the server asks for it, a second SYNC with the confirmation flag is sent.
                // Its outcome is only logged and does not hold back onSuccess.
                if (response.RequestConfirmation)
                {
                    SyncConfirmation();
                }

                // Team data is fetched only when the player has a team and either its logo is not
                // loaded or the session team name is empty. Otherwise onSuccess fires at once.
                if (Settings.Profile.HasTeam && (!teamsManager.HaveLoadedTeamLogo(Settings.Profile.TeamId) || Settings.Profile.Session.TeamName.IsNullOrEmpty()))
                {
                    teamsManager.GetTeam(Settings.Profile.TeamId, team =>
                    {
                        // After the team loads, onSuccess waits for the chat refresh callback. If
                        // the team request fails, onSuccess still fires, so the sync is reported
                        // as successful.
                        Settings.Profile.TeamChat.TryRefreshChat(teamsManager, unused => onSuccess.Fire());
                    }, e =>
                    {
                        onSuccess.Fire();
                        return false;
                    });
                }
                else
                {
                    onSuccess.Fire();
                }
            }, 
            onFailure);
    }
    
    private void SyncConfirmation()
    {
        this.client.Send<SyncRequest, SyncResponse>(Operation.SYNC,
            new SyncRequest { SynchronizationConfirmation = true },
            r => Log.ReleaseInfo("Success"),
            ex => Log.ReleaseInfo("Error: " + ex), false);
    }

    /// <summary>
    /// Calls Settings.Persist only when the response carried at least one of the listed fields. A
    /// response with none of them leaves stored settings as they are.
    /// </summary>
    private void PersistSettingsIfChanged(SyncResponse response)
    {
        if (response.__isset.cars 
            || response.__isset.config 
            || response.__isset.profile 
            || response.__isset.pricelist
            || response.__isset.vipConfig
            || response.__isset.playerCars
            || response.__isset.purchaseProducts
        )
        {
            Settings.Persist();
        }
    }
    
    /// <summary>
    /// The transport state is reset before the request and again after it, on both success and
    /// failure. onSuccess receives the server's EmailSent flag. Failures are not passed to the
    /// caller.
    /// </summary>
    public virtual void PasswordRecovery(string loginOrEmail, Action<bool> onSuccess)
    {
        InvalidateActiveSession();
        
        var request = new PasswordRecoveryRequest {UsernameOrEmail = loginOrEmail, Language = Options.Language};
        client.Send<PasswordRecoveryRequest, PasswordRecoveryResponse>(Operation.PASSWORD_RECOVERY, request, response =>
        {
            InvalidateActiveSession();
            
            onSuccess.Fire(response.EmailSent);
        }, ex =>
        {
            InvalidateActiveSession();
        });
    }

    public void ChangePassword(string newPassword, string oldPassword, Action onSuccess)
    {
        // Only hashes go to the server. The old hash is added only when oldPassword is not null.
        var request = new UpdateProfileRequest {NewPasswordHash = Password.HashPassword(newPassword)};
        if (oldPassword != null)
        {
            request.OldPasswordHash = Password.HashPassword(oldPassword);
        }

        UpdateProfile(request, () =>
        {
            // The stored hash is the sent hash rehashed with the profile id, not the plain sent
            // hash. The profiles backup is then refreshed to match.
            Settings.Profile.PasswordHash = Password.RehashPassword(request.NewPasswordHash, Settings.Profile.Id);
            Settings.Profile.PasswordSet = true;
            Settings.UpdateProfilesBackup();
            onSuccess.Fire();
        });
    }

    public void ConnectFacebook(Action<string> onSuccess)
    {
        // The server binding is requested only after the Facebook login returns an id. If the
        // server rejects it, the Facebook login is undone with Logout.
        facebookClient.Login((token, facebookId) =>
        {
            UpdateProfile(new UpdateProfileRequest{FacebookId = facebookId}, () =>
            {
                Settings.Profile.FacebookId = facebookId;
                onSuccess.Fire(facebookId);
            }, ex =>
            {
                facebookClient.Logout();
            });
        });
    }

    public void ConnectGoogle(Action<string> onSuccess)
    {
        // An already linked Google id is returned as is, without showing the account picker or
        // contacting the server.
        if (string.IsNullOrEmpty(Settings.Profile.GoogleId))
        {
            BindGoogleAccount(onSuccess);
        }
        else
        {
            onSuccess.Fire(Settings.Profile.GoogleId);
        }
    }

    private void BindGoogleAccount(Action<string> onSuccess)
    {
        // If the picker is cancelled, onSuccess receives null. No failure handler is passed to
        // UpdateProfile, so a server error gives the caller no callback.
        googlePlusLoginHelper.LaunchAccountPicker(false, (okPressed, googleId, ignored) =>
        {
            if (okPressed == false)
            {
                onSuccess.Fire(null);
                return;
            }
            UpdateProfile(new UpdateProfileRequest {GoogleId = googleId }, () =>
            {
                Settings.Profile.GoogleId = googleId;
                onSuccess.Fire(googleId);
            });
        });
    }
        
    public void DisconnectFacebook(Action onSuccess)
    {
        // The server is sent an empty string to unlink, while the local profile stores null. The
        // Facebook logout runs right after the request is sent, not in its callback.
        UpdateProfile(new UpdateProfileRequest {FacebookId = string.Empty}, () =>
        {
            Settings.Profile.FacebookId = null;
            onSuccess.Fire();
        });
        facebookClient.Logout();
    }

    public void DisconnectGoogle(Action onSuccess)
    {
        // Same pattern as DisconnectFacebook: empty string to the server, null locally, and Google
        // sign-out issued without waiting for the reply.
        UpdateProfile(new UpdateProfileRequest {GoogleId = string.Empty}, () =>
        {
            Settings.Profile.GoogleId = null;
            onSuccess.Fire();
        });
        googlePlusLoginHelper.SignOut();
    }

    public void SetClan(int clan, Action onSuccess)
    {
        UpdateProfile(new UpdateProfileRequest {Clan = clan}, () =>
        {
            Settings.Profile.Clan = clan;
            onSuccess.Fire();
        });
    }

    /// <summary>
    /// Maps each supported network to its reward price id. Any other network value returns null.
    /// </summary>
    public virtual Price GetSocialNetworkLikeReward(SocialNetwork socialNetwork)
    {
        switch (socialNetwork)
        {
            case SocialNetwork.FACEBOOK:
                return Settings.GetPrice(network_commonConstants.FACEBOOK_LIKE_PRICE_ID);
            case SocialNetwork.YOUTUBE:
                return Settings.GetPrice(network_commonConstants.YOUTUBE_SUBSCRIBE_PRICE_ID);
            case SocialNetwork.TWITTER:
                return Settings.GetPrice(network_commonConstants.TWITTER_FOLLOW_PRICE_ID);
            case SocialNetwork.NN_COMMUNITY:
                return Settings.GetPrice(network_commonConstants.NN_COMMUNITY_JOIN_PRICE_ID);
            case SocialNetwork.INSTAGRAM:
                return Settings.GetPrice(network_commonConstants.INSTAGRAM_FOLLOW_PRICE_ID);
            case SocialNetwork.TELEGRAM:
                return Settings.GetPrice(network_commonConstants.TELEGRAM_FOLLOW_PRICE_ID);
        }
        return null;
    }
    
    public virtual void SavePageLike(SocialNetwork socialNetwork, Action onSuccess)
    {
        // The reward price sent is the one returned by GetSocialNetworkLikeReward, so it may be
        // null for networks outside that switch.
        var request = new SocializeRequest
        {
            SocialNetwork = socialNetwork,
            SocializePrice = GetSocialNetworkLikeReward(socialNetwork)
        };
        client.Send<SocializeRequest, SocializeResponse>(Operation.SOCIALIZE, request,
            response => onSuccess.Fire());
    }
    
    public virtual void UpdateProfile(UpdateProfileRequest request, Action onSuccess, Action<Exception> onFailure = null)
    {
        // Validation happens only when the email field is set and non-empty. Otherwise the request
        // is sent as it is, which includes a request that clears the email.
        if (request.__isset.email && !request.Email.IsNullOrEmpty())
        {
            // Validation runs inside a Future. The continuation receives the result through
            // eventDispatcher and sends the request only when it is valid.
            var future = new Future<bool>(() => EmailValidator.ValidateEmail(request.Email));

            future.Then(eventDispatcher, valid =>
            {
                if (valid)
                {
                    client.Send<UpdateProfileRequest, UpdateProfileResponse>(Operation.UPDATE_PROFILE, request, response => onSuccess.Fire(), onFailure, false);
                }
                else
                {
                    // An invalid address never reaches the server. The caller gets a
                    // ClientServerException carrying UPDATE_PROFILE_EMAIL_INVALID through
                    // onFailure.
                    onFailure.Fire(new ClientServerException(ResponseError.UPDATE_PROFILE_EMAIL_INVALID));
                }
            });
        }
        else
        {
            client.Send<UpdateProfileRequest, UpdateProfileResponse>(Operation.UPDATE_PROFILE, request, response => onSuccess.Fire(), onFailure, false);
        }
    }

    public void SuppressTickers(List<EVTELIX.Network.Thrift.Model.Ticker> tickers, Action onSuccess)
    {
        // Sends the given tickers in a client acknowledgement request. onSuccess fires on the
        // response, and no failure handler is supplied.
        client.Send<ClientAcknowledgementRequest, ClientAcknowledgementResponse>(Operation.CLIENT_ACKNOWLEDGEMENT, new ClientAcknowledgementRequest(){SuppressTickers = tickers},
            response => onSuccess.Fire());
    }
}
