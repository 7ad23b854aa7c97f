using CarX;

/// <summary>
/// Ray tracer of a car that the physics does not drive (a replayed opponent): its wheels and
/// shadow are placed from the data it receives, so it traces against nothing.
/// </summary>
public class FastRayTracer : IRayTracer
{
}
