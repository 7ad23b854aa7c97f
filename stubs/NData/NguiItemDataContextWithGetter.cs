// Stand-in for NData's NguiItemDataContextWithGetter (NData can't be had here): an item context that gives its context back.
using EZData;

public class NguiItemDataContextWithGetter : NguiItemDataContext
{
    public IContext Context { get { return _context; } }
}
