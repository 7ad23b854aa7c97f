/*
 * Reports whether the special appearance field has been assigned, whatever value it holds.
 */
namespace EVTELIX.Network.Thrift.Model
{
  public partial class OpponentGame
  {
    public bool HasSpecialAppearance() {
      return __isset.specialAppearance;
    }
  }
}
