/*
 * Base Facebook client whose virtual methods do nothing; FacebookClientNative overrides them with
 * SDK calls.
 */
using System;

public class FacebookClient
{
	public FacebookClient()
	{
	}

	public virtual void Logout()
	{
	}

	public virtual void Login(Action<string, string> onSuccess)
	{
	}

	public virtual void LogPurchase(string productId, float amount, string currency)
	{
	}
}
