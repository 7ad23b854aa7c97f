// Stand-in for the car physics library's IRayTracer (the library can't be had here).
namespace CarX
{
    public interface IRayTracer
    {
    }
}
