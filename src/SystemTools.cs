/*
 * Gives the game one place to ask about the device and to reach files. It reports the platform,
 * capabilities, version data and store actions, and it saves and loads Thrift objects. Every
 * virtual member returns a plain default, such as false, null, "0.0.0" or 0, that a platform
 * subclass may override. Saving and loading both use the Thrift compact protocol, so a file
 * written by SaveThriftToFile can be read back by LoadThriftFromFile.
 */
using System.IO;
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using UnityEngine.Purchasing;

public class SystemTools
{
    /** Device Information **/

    public virtual Platform GetPlatform()
    {
        // Every runtime not listed here, including the Unity editor players, throws
        // InvalidOperationException, so callers there must expect the exception.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return Platform.ANDROID;
            case RuntimePlatform.IPhonePlayer:
                return Platform.IOS;
            case RuntimePlatform.WSAPlayerX86:
            case RuntimePlatform.WSAPlayerX64:
            case RuntimePlatform.WSAPlayerARM:
                return Platform.WINDOWS_PHONE;
            case RuntimePlatform.LinuxPlayer:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.WindowsPlayer:
                return Platform.STANDALONE;
            default:
                throw new System.InvalidOperationException("Unknown platform.");
        }
    }

    public virtual void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }

    public virtual string GetPackageName()
    {
        return "com.cyrevex.nno";
    }

    public virtual string GetVersionName()
    {
        return "0.0.0";
    }

    public virtual int GetVersionCode()
    {
        return 0;
    }

    public virtual string GetAdvertisingId()
    {
        return null;
    }

    public virtual bool IsFBEnabled
    {
        get { return true; }
    }

    public virtual bool IsAugmentedRealitySupported()
    {
        return false;
    }

    public virtual bool IsFacebookAppAvailable()
    {
        return false;
    }

    public virtual bool IsFacebookSharingEnabled()
    {
        return true;
    }

    public virtual bool IsTwitterAppAvailable()
    {
        return false;
    }

    public virtual bool IsYoutubeAppAvailable()
    {
        return false;
    }

    public virtual string GetUITestFilter()
    {
        return null;
    }

    public bool Is43ScreenAspect
    {
        get
        {
            var screenAspect = Screen.width / (float) Screen.height;
            // The open range (1.2667, 1.4) contains 4:3 (1024x768 gives 1.333). It excludes 5:4
            // (1.25) and 16:9 (1.778).
            return screenAspect > 1.2666667f && screenAspect < 1.4f;
        }
    }

    public virtual void OpenAppInStore()
    {
    }

    public virtual bool IsTouchscreenPresent()
    {
        return false;
    }

    public virtual bool IsGamepadPresent()
    {
        return GamepadInput.IsPresent();
    }

    public bool IsMousePresent()
    {
        return Input.mousePresent;
    }

    public bool IsMouseOrTouchscreenPresent()
    {
        // The base IsTouchscreenPresent always returns false, so on the base class this reduces to
        // the mouse check unless a subclass reports a touchscreen.
        return IsMousePresent() || IsTouchscreenPresent();
    }

    public string GetCacheDataPath()
    {
        return Application.temporaryCachePath;
    }

    public void CreateDirectory(string directoryPath)
    {
        Directory.CreateDirectory(directoryPath);
    }

    public bool FileExists(string filePath)
    {
        return File.Exists(filePath);
    }

    public void DeleteFile(string filePath)
    {
        if (FileExists(filePath))
        {
            File.Delete(filePath);
        }
    }

    public void SaveThriftToFile(string filePath, TAbstractBase thriftObject)
    {
        // File.Create truncates an existing file. The transport is given only an output stream, so
        // it can only write, and the nested using blocks dispose the protocol before the stream.
        using (Stream fileStream = File.Create(filePath))
            using (TProtocol proto = new TCompactProtocol(new TStreamTransport(null, fileStream)))
            {
                thriftObject.Write(proto);
            }
    }

    public T LoadThriftFromFile<T>(string filePath) where T : class, TBase, new()
    {
        // A missing file yields null instead of an exception. The new() constraint lets a fresh T
        // be filled by Read, which must match the compact protocol used by SaveThriftToFile.
        if (!FileExists(filePath))
        {
            return null;
        }
        var result = new T();
        using (Stream fileStream = File.OpenRead(filePath))
            using (TProtocol proto = new TCompactProtocol(new TStreamTransport(fileStream, null)))
            {
                result.Read(proto);
            }
        return result;
    }
}
