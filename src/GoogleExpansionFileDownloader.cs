/*
 * Makes sure the app's main expansion (OBB) file is present. In release builds it builds the
 * expected path on external storage from the package name and version code. If no file exists
 * there, it launches the plugin's downloader activity. The constructor sets the static key and
 * salt fields on the downloader service class, which happens before any download.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class GoogleExpansionFileDownloader
{
	public const string PUBLIC_KEY = "YOUR_BASE64_PUBLIC_KEY";

	[Inject]
	private SystemTools systemTools;

	private AndroidJavaClass Environment = new AndroidJavaClass("android.os.Environment");

	public GoogleExpansionFileDownloader()
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.plugin.downloader.UnityDownloaderService"))
		{
			androidJavaClass.SetStatic("BASE64_PUBLIC_KEY", PUBLIC_KEY);
			androidJavaClass.SetStatic("SALT", new byte[20]);
		}
	}

	public IEnumerator Download()
	{
		// Debug builds skip the check entirely.
		if (Debug.isDebugBuild)
		{
			yield break;
		}
		// For example, storage at /storage/emulated/0, package com.example.app and version code 12
		// give /storage/emulated/0/Android/obb/com.example.app/main.12.com.example.app.obb.
		string mainOBBPath = GetMainOBBPath(GetExpansionFilePath());
		if (!File.Exists(mainOBBPath))
		{
			FetchOBB();
		}
	}

	private string GetExpansionFilePath()
	{
		// Storage that is not mounted raises a user-facing error, and the exception propagates out
		// of Download.
		if (Environment.CallStatic<string>("getExternalStorageState") != "mounted")
		{
			throw new ErrorHandler.UserMessageException("errorNoExternalStorage");
		}
		using (AndroidJavaObject androidJavaObject = Environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
		{
			string text = androidJavaObject.Call<string>("getPath");
			return string.Format("{0}/{1}/{2}", text, "Android/obb", systemTools.GetPackageName());
		}
	}

	private string GetMainOBBPath(string expansionFilePath)
	{
		return string.Format("{0}/main.{1}.{2}.obb", expansionFilePath, systemTools.GetVersionCode(), systemTools.GetPackageName());
	}

	private void FetchOBB()
	{
		Log.ReleaseInfo("Downloading OBB file");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.plugin.downloader.UnityDownloaderActivity");
			AndroidJavaObject androidJavaObject = new AndroidJavaObject("android.content.Intent", @static, javaClass);
			int flags = 65536;
			androidJavaObject.Call<AndroidJavaObject>("addFlags", flags);
			// The downloader activity is given the class name of the running activity.
			string value = @static.Call<AndroidJavaObject>("getClass").Call<string>("getName");
			androidJavaObject.Call<AndroidJavaObject>("putExtra", "unityplayer.Activity", value);
			@static.Call("startActivity", androidJavaObject);
			// A Java exception raised by startActivity is logged, described and cleared, so it
			// does not stay pending on the JNI side.
			if (AndroidJNI.ExceptionOccurred() != IntPtr.Zero)
			{
				Debug.LogError("Exception occurred while attempting to start DownloaderActivity - is the AndroidManifest.xml incorrect?");
				AndroidJNI.ExceptionDescribe();
				AndroidJNI.ExceptionClear();
			}
		}
	}
}
