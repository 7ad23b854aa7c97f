namespace EVTELIX.Network.Thrift.Model
{
  public partial class TeamMemberRestriction
  {
    // Clearing it drops the rank from what is written.
    public bool HasUserRank {
      get { return __isset.userRank; }
      set { __isset.userRank = value; }
    }
  }
}
