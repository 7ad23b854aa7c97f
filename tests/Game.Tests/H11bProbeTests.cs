using System;
using System.Reflection;
using Xunit;
using Xunit.Abstractions;
public class H11bProbeTests
{
    readonly ITestOutputHelper o; public H11bProbeTests(ITestOutputHelper o) { this.o = o; }
    void Walk(Type t, System.Collections.Generic.HashSet<Type> seen, string path)
    {
        if (!seen.Add(t)) return;
        if (t.IsAbstract) o.WriteLine("ABSTRACT " + t + " via " + path);
        for (var b = t; b != null && b != typeof(object); b = b.BaseType)
            foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.IsDefined(typeof(InjectAttribute), false)) Walk(f.FieldType, seen, path + ">" + f.FieldType.Name);
    }
    [Fact] public void Probe() { Walk(typeof(OfflineModeManager), new System.Collections.Generic.HashSet<Type>(), "OMM"); }
}
