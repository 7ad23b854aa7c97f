/*
 * Names 14 locales valued 0 to 13, each at its Language member's position, e.g. ja_JP and Japanese
 * are both 5.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Locale
    {
        en_US,
        ru_RU,
        zh_CN,
        th,
        ko_KR,
        ja_JP,
        pt_BR,
        de_DE,
        it_IT,
        fr_FR,
        es_ES,
        es_US,
        ar,
        fa_IR,
    }
}
