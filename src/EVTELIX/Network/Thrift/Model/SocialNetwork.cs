using System;

namespace EVTELIX.Network.Thrift.Model
{
    /**
 * Enum determining social network type.
 */
    public enum SocialNetwork
    {
        /// <summary>
        /// FACEBOOK is 0 and the default.
        /// </summary>
        FACEBOOK,
        TWITTER,
        YOUTUBE,
        NN_COMMUNITY,
        INSTAGRAM,
        TELEGRAM
    }
}
