/*
 * Default Google sign-in helper whose methods do nothing: it reports no user and unavailable
 * services, and the account picker never calls back.
 */
using System;

public class GooglePlusLoginHelper
{
		public virtual void SignOut()
		{
		}

		public virtual string UserId()
		{
				return string.Empty;
		}

		public virtual bool IsGooglePlayAvailable()
		{
				return false;
		}

		public virtual void LaunchAccountPicker(bool requestToken, Action<bool, string, string> success, Action onFailure = null)
		{
		}

		protected virtual void PostConstruct()
		{
		}
}
