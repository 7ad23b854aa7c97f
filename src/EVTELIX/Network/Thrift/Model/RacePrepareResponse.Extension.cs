/*
 * Adds read-only shortcuts into the response's signed race cache and opponent games, yielding null
 * whenever the outer struct is null.
 */
using System.Collections.Generic;

namespace EVTELIX.Network.Thrift.Model
{
  public partial class RacePrepareResponse
  {
    public RaceCache RaceCacheObject {
      get { return RaceCacheSigned == null ? null : RaceCacheSigned.RaceCacheObject; }
    }

    public List<ShortOpponentGame> ShortOpponentGamesList {
      get { return ShortOpponentGames == null ? null : ShortOpponentGames.Games; }
    }
  }
}
