// Stand-in for the KTPlay SDK's KTAccountManager: no account can sign in, each call answers with an error.
using System;

public static class KTAccountManager
{
    public static void LoginWithGameUser(string gameUserId, Action<KTUser, KTError> callback)
    {
        callback(null, new KTError());
    }

    public static void UpdateProfile(string nickname, string avatarPath, int gender, Action<bool, KTUser, KTError> callback)
    {
        callback(false, null, new KTError());
    }
}
