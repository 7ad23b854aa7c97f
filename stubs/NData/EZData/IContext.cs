// Stand-in for NData's EZData.IContext (NData can't be had here): what a data context finds by path.
using System;

namespace EZData
{
    public interface IContext
    {
        Property<T> FindProperty<T>(string path, NguiBaseBinding binding);
        Property<int> FindEnumProperty(string path, NguiBaseBinding binding);
        Collection FindCollection(string path, NguiBaseBinding binding);
        Delegate FindCommand(string path, NguiBaseBinding binding);
    }
}
