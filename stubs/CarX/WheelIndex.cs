// Stand-in for the car physics library's WheelIndex (the library can't be had here).
namespace CarX
{
    public enum WheelIndex
    {
        Front1 = 0,
        Front2 = 1,
        Rear1 = 2,
        Rear2 = 3,
        Front = Front1,
        Rear = Rear1,
    }
}
