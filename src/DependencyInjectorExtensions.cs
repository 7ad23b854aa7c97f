/// <summary>
/// Adds InjectDependency to any object, passing it to DependencyInjector.Inject.
/// </summary>
public static class DependencyInjectorExtensions
{
    public static void InjectDependency(this object target)
    {
        DependencyInjector.Inject(target);
    }
}
