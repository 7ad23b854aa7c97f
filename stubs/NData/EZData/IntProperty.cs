// Stand-in for NData's EZData.IntProperty (NData can't be had here).
namespace EZData
{
    public class IntProperty : Property<int>
    {
        public IntProperty() { }
        public IntProperty(int value) : base(value) { }
    }
}
