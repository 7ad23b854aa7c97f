/*
 * Numbers client resource identifiers starting at 1, each member one above the previous.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum ClientResource
    {
        TILE_ICON_1 = 1,
        /// <summary>
        /// Implicitly 2; the members after it continue as 3, 4 and 5.
        /// </summary>
        SERIE_ICON_1,
        SERIE_BACK_1,
        SEASON_BACK_1,
        SEASON_TITLE_1,
    }
}
