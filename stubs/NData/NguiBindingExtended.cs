// Stand-in for NData's NguiBindingExtended (NData can't be had here): a binding with quick access to its widget and item context.
public class NguiBindingExtended : NguiBinding
{
    UIRect _rect;
    NguiItemDataContextWithGetter _itemDataContext;

    protected UIRect Rect
    {
        get
        {
            if (_rect == null) _rect = GetComponent<UIRect>();
            return _rect;
        }
    }

    protected NguiItemDataContextWithGetter ItemDataContext
    {
        get
        {
            if (_itemDataContext == null) _itemDataContext = GetComponent<NguiItemDataContextWithGetter>();
            return _itemDataContext;
        }
    }
}
