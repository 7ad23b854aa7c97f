using System.Collections.Generic;

// Tickers of a profile that are still to be shown; saved with the profile.
public class TickersController
{
    private readonly List<EVTELIX.Network.Thrift.Model.Ticker> tickers = new List<EVTELIX.Network.Thrift.Model.Ticker>();

    public void Read(List<EVTELIX.Network.Thrift.Model.Ticker> saved)
    {
        tickers.Clear();
        if (saved != null)
        {
            tickers.AddRange(saved);
        }
    }

    public List<EVTELIX.Network.Thrift.Model.Ticker> GetThriftData()
    {
        return new List<EVTELIX.Network.Thrift.Model.Ticker>(tickers);
    }
}
