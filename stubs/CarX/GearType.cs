// Stand-in for the car physics library's GearType (the library can't be had here).
namespace CarX
{
    public enum GearType
    {
        Front,
        Rear,
        FourWheel,
        AllWheel,
    }
}
