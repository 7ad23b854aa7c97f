using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  public partial class RaceCacheSigned
  {
    // The signed bytes are sent back as they are; the client reads its own copy from them.
    public RaceCache RaceCacheObject {
      get {
        if (RaceCache == null) {
          return null;
        }
        RaceCache cache = new RaceCache();
        using (MemoryStream stream = new MemoryStream(RaceCache)) {
          cache.Read(new TCompactProtocol(new TStreamTransport(stream, null)));
        }
        return cache;
      }
    }
  }
}
