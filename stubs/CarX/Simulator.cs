// Stand-in for the car physics library's Simulator (the library can't be had here; nothing is simulated).
namespace CarX
{
    public class Simulator
    {
        public static readonly Simulator Instance = new Simulator();

        public void FixedTick()
        {
        }
    }
}
