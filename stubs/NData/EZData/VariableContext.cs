// Stand-in for NData's EZData.VariableContext (NData can't be had here): a property holding a sub-context.
namespace EZData
{
    public class VariableContext : Property<Context>
    {
        public VariableContext() { }
        public VariableContext(Context value) : base(value) { }

        public Context BaseValue { get { return GetValue(); } }
    }
}
