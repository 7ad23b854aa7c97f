// Stand-in for the car physics library's DefaultRayTracer (the library can't be had here).
namespace CarX.Internal
{
    public class DefaultRayTracer : IRayTracer
    {
        public readonly int layerMask;

        public DefaultRayTracer(int layerMask)
        {
            this.layerMask = layerMask;
        }
    }
}
