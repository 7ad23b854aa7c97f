/*
 * Gives a context's key: its full type name with every "NData" removed.
 */
using System;
using EZData;

public static class ContextExtensions
{
	public static string GetName(this EZData.Context context)
	{
		return context.GetType().ToString().Replace("NData", string.Empty);
	}
}
