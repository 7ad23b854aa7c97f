/*
 * Exception whose message joins the SDK result's error and raw result.
 */
using Facebook.Unity;
using System;

public class FacebookException : Exception
{
	public FacebookException(IResult result) : base(result.Error + ":" + result.RawResult)
	{
	}
}
