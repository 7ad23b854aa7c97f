/*
 * Names three country groups, A, B and C, with the values 1, 2 and 3.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CountryGroup
    {
        A = 1,
        B,
        C,
    }
}
