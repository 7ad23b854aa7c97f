/*
 * Game Center manager for iOS. Each operation first checks the cancelled and authenticated state.
 * It then asks the native layer for verification parameters through GenerateGameCenterId and
 * passes a GameCenterIdentityVerification to the login manager or to a profile update. The
 * wasCancelled flag remembers an authentication that ended unauthenticated, so later Authenticate
 * and Login calls answer at once without prompting again. Every path reports its outcome through
 * the supplied callback.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;

namespace EVTELIX.iOS
{
	public class GameCenterManager : global::GameCenterManager
	{
		[Inject]
		private EVTELIX.Network.Client client;

		[Inject]
		private SystemTools systemTools;

		[Inject]
		private AchievementsManager achievementsManager;

		/// <summary>
		/// Set when authentication ends unauthenticated, and reset only by
		/// PlayerLoggedInOniOSBugSequence when no profile is loaded.
		/// </summary>
		private bool wasCancelled;

		public override bool IsAuthenticated
		{
			get
			{
				return false;
			}
		}

		public override bool WasCancelled
		{
			get
			{
				return wasCancelled;
			}
		}

		public override void Authenticate(Action<bool> callback)
		{
			// Once cancelled, the stored state is reported without a new platform prompt.
			if (WasCancelled || IsAuthenticated)
			{
				callback.Fire(IsAuthenticated);
			}
			else
			{
				Social.localUser.Authenticate(delegate(bool success)
				{
					// The result stored in Options and reported comes from IsAuthenticated. A
					// false result marks the manager as cancelled, and a true one loads and caches
					// platform achievements.
					Options.GameCenterResponse = IsAuthenticated;
					if (!IsAuthenticated)
					{
						wasCancelled = true;
					}
					if (IsAuthenticated)
					{
						achievementsManager.LoadPlatformAndCache(null);
					}
					callback.Fire(IsAuthenticated);
				});
			}
		}

		public override void Login(Action<GCLoginResult> callback)
		{
			if (WasCancelled || !IsAuthenticated)
			{
				callback.Fire(GCLoginResult.UserIsntLoggedIn);
			}
			else
			{
				EVTELIX.iOS.iOSFunctions.GenerateGameCenterId(delegate(EVTELIX.iOS.iOSFunctions.VerificationParams param)
				{
					loginManager.LoginGameCenter(CreateIdVerification(param), callback);
				}, delegate
				{
					callback.Fire(GCLoginResult.Error);
				});
			}
		}

		public override void Connect(Action<bool> callback)
		{
			// A profile that already has a Game Center id counts as connected without contacting
			// the server.
			if (!string.IsNullOrEmpty(settings.Profile.GameCenterId))
			{
				callback.Fire(true);
			}
			else
			{
				EVTELIX.iOS.iOSFunctions.GenerateGameCenterId(delegate(EVTELIX.iOS.iOSFunctions.VerificationParams param)
				{
					OnConnectWithGC(param, callback);
				}, delegate
				{
					callback.Fire(false);
				});
			}
		}

		public override void Disconnect(Action<bool> callback)
		{
			if (!IsAuthenticated)
			{
				callback.Fire(true);
			}
			else
			{
				EVTELIX.iOS.iOSFunctions.GenerateGameCenterId(delegate(EVTELIX.iOS.iOSFunctions.VerificationParams param)
				{
					OnDisconnectFromGameCenter(param, callback);
				}, delegate
				{
					callback.Fire(false);
				});
			}
		}

		public override void RegisterNewPlayer(Action<bool> callback)
		{
			if (!IsAuthenticated)
			{
				callback.Fire(false);
			}
			else
			{
				EVTELIX.iOS.iOSFunctions.GenerateGameCenterId(delegate(EVTELIX.iOS.iOSFunctions.VerificationParams param)
				{
					loginManager.RegisterNewGameCenterPlayer(CreateIdVerification(param), callback);
				}, delegate
				{
					callback.Fire(false);
				});
			}
		}

		public override bool PlayerLoggedInOniOSBugSequence()
		{
			// Clearing the flag when no profile is loaded lets the base sequence's Login call get
			// past the cancelled check.
			if (settings.Profile == null && IsAuthenticated)
			{
				wasCancelled = false;
			}
			return base.PlayerLoggedInOniOSBugSequence();
		}

		private void OnConnectWithGC(EVTELIX.iOS.iOSFunctions.VerificationParams param, Action<bool> callback)
		{
			UpdateProfileRequest updateProfileRequest = new UpdateProfileRequest();
			updateProfileRequest.GameCenterIdentityVerification = CreateIdVerification(param);
			// Success is reported only after the achievements sync finishes, so the callback waits
			// for both the profile update and the sync.
			playerManager.UpdateProfile(updateProfileRequest, delegate
			{
				achievementsManager.SyncAchievs(delegate
				{
					callback.Fire(true);
				});
			}, delegate
			{
				callback.Fire(false);
			});
		}

		private void OnDisconnectFromGameCenter(EVTELIX.iOS.iOSFunctions.VerificationParams param, Action<bool> callback)
		{
			UpdateProfileRequest updateProfileRequest = new UpdateProfileRequest();
			updateProfileRequest.GameCenterIdentityVerification = CreateIdVerification(param);
			// The request carries an empty PlayerId and Alias_. Once the server accepts it, the
			// local GameCenterId is cleared, so Connect no longer treats the profile as linked.
			updateProfileRequest.GameCenterIdentityVerification.PlayerId = string.Empty;
			updateProfileRequest.GameCenterIdentityVerification.Alias_ = string.Empty;
			playerManager.UpdateProfile(updateProfileRequest, delegate
			{
				settings.Profile.GameCenterId = null;
				callback.Fire(true);
			}, delegate
			{
				callback.Fire(false);
			});
		}

		private GameCenterIdentityVerification CreateIdVerification(EVTELIX.iOS.iOSFunctions.VerificationParams param)
		{
			return new GameCenterIdentityVerification();
		}
	}
}
