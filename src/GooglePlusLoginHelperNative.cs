/*
 * Handles Google sign-in on Android. It starts a native login activity, and when the app resumes
 * it reads the account ID, an optional auth token or an error from that activity and reports the
 * outcome. LaunchAccountPicker stores the callback and token flag that OnResume later uses, so
 * only one login is tracked at a time. Errors go to the injected error handler along with a retry
 * that relaunches the picker.
 */
using System;
using UnityEngine;

public class GooglePlusLoginHelperNative : GooglePlusLoginHelper
{
		[Inject]
		private ErrorHandler errorHandler;
		[Inject]
		private ApplicationEventDispatcher eventDispatcher;

		private Action<Exception> onError;
		private Action<bool, string, string> callback;
		private AndroidJavaClass googlelogin;
		private AndroidJavaObject nnoActivity;
		private bool tokenRequested;

		protected override void PostConstruct()
		{
				// PostConstruct must run before the other methods, since they all use these Java
				// handles.
				AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.cyrevex.internal.NNOActivity");
				nnoActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
				googlelogin = new AndroidJavaClass("com.cyrevex.googlelogin.GooglePlusLoginHelper");
		}

		public override bool IsGooglePlayAvailable()
		{
				return nnoActivity.Call<int>("IsGooglePlayServicesAvailable") == 0; // if 0 -> ConnectionResult.SUCCESS
		}

		public override void LaunchAccountPicker(bool requestToken, Action<bool, string, string> success,
				Action onFailure = null)
		{
				if (!IsGooglePlayAvailable())
				{
						Log.ReleaseInfo("Google Play Service not available.");
						// Throws at once instead of going through onError, so no retry is offered
						// when Play Services is missing.
						throw new GoogleLoginException();
				}
				
				// The retry captures the original arguments, so it restarts the same request.
				Action retry = () => { LaunchAccountPicker(requestToken, success, onFailure); };
				onError = (ex) =>
				{
						errorHandler.Handle(ex, retry);
						onFailure.Fire();
				};
				callback = success;
				tokenRequested = requestToken;

				// The handler stays subscribed until a resume finds the login activity instance,
				// and then it unsubscribes itself.
				eventDispatcher.OnResume += OnResume;
				nnoActivity.Call("startActivity", (new AndroidJavaObject("android.content.Intent", nnoActivity, googlelogin)));
		}

		public override string UserId()
		{
				var currentActivity = googlelogin.GetStatic<AndroidJavaObject>("currentActivity");
				return (currentActivity != null) ? currentActivity.Get<String>("AccountId") : string.Empty;
		}

		public override void SignOut()
		{
				var currentActivity = googlelogin.GetStatic<AndroidJavaObject>("currentActivity");
				if (currentActivity != null)
						currentActivity.Call("SignOut");
		}

		private void OnResume()
		{
				var currentActivity = googlelogin.GetStatic<AndroidJavaObject>("currentActivity");
				// A resume that happens before the login activity exists is ignored, and the
				// handler stays attached.
				if (currentActivity == null)
						return;

				eventDispatcher.OnResume -= OnResume;
				bool canceled = false;

				string errorMessage = currentActivity.Get<String>("ErrorMessage");
				if (!string.IsNullOrEmpty(errorMessage))
				{
						// Cancellation is not treated as an error: the callback runs with false
						// and a null uid and token.
						if (errorMessage.Equals("User cancelled"))
						{
								canceled = true;
								Log.ReleaseInfo("Login cancelled");
						}
						else
						{
								onError(new GoogleLoginException(errorMessage));
								return;
						}
				}

				string uid = null;
				string token = null;

				if (!canceled)
				{
						uid = currentActivity.Get<String>("AccountId");
						if (string.IsNullOrEmpty(uid))
						{
								onError(new GoogleLoginException("uid == null"));
								return;
						}
						// A token is required only when the launch asked for one; otherwise it
						// stays null.
						if (tokenRequested)
						{
								token = currentActivity.Get<String>("AuthToken");
								if (string.IsNullOrEmpty(token))
								{
										onError(new GoogleLoginException("token == null"));
										return;
								}
						}
				}

				callback(!canceled, uid, token);
				// The callback is cleared after it fires; the error paths return before this line
				// and leave it set.
				callback = null;
		}
}
