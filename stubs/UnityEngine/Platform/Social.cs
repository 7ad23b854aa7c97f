// Stand-in for UnityEngine's Social and UnityEngine.SocialPlatforms' local user: nobody is signed in (the engine can't be had here).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }

        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    internal sealed class LocalUser : ILocalUser
    {
        public string userName { get { return string.Empty; } }

        public string id { get { return string.Empty; } }

        public bool authenticated { get { return false; } }

        /// <summary>
        /// Always reports failure here, whereas Unity's local platform in the editor signs the user
        /// in.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ILocalUser user = new LocalUser();

        public static ILocalUser localUser { get { return user; } }
    }
}
