/*
 * Reports metric units unless the default Android Java locale's country code is GB, US, LR or MM.
 */
using UnityEngine;
using UnityEngine.UI;

public class Locale {

	public static bool IsMetric ()
	{
		AndroidJavaClass jcLocale = new AndroidJavaClass("java.util.Locale");
		AndroidJavaObject defaultLocale = jcLocale.CallStatic<AndroidJavaObject>("getDefault");
		string country = defaultLocale.Call<string>("getCountry");			
		return (country != "GB" && country != "US" && country != "LR" && country != "MM");
	}
}
