using EVTELIX.Network.Thrift.Model;

// The offline drift config is made locally (drift stays locked offline).
public class OfflineDriftManager : DriftManager
{
    public DriftConfig CreateDriftConfig()
    {
        return new DriftConfig { Version = 1 };
    }
}
