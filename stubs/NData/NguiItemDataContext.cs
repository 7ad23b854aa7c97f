// Stand-in for NData's NguiItemDataContext (NData can't be had here): the context of one list item.
using EZData;

public class NguiItemDataContext : NguiDataContext
{
    int _index = -1;

    public int Index { get { return _index; } }

    public void SetIndex(int index) { _index = index; }

    public void SetContext(Context context) { SetContext(context, false); }

    // The bindings that take their context from this item are bound again; forced rebinds them even if the context is the same.
    public void SetContext(Context context, bool forced)
    {
        if (!forced && ReferenceEquals(_context, context)) return;
        _context = context;
        foreach (var binding in GetComponentsInChildren<NguiBaseBinding>(true))
            if (binding.GetContext(binding.Path) == this) binding.UpdateBinding();
    }
}
