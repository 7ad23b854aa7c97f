using System;
using EVTELIX.Network.Thrift.Model;

// Offline mode runs on any host: a platform the game does not know counts as standalone.
public class OfflineSystemTools : SystemTools
{
    public override Platform GetPlatform()
    {
        try
        {
            return base.GetPlatform();
        }
        catch (InvalidOperationException)
        {
            return Platform.STANDALONE;
        }
    }
}
