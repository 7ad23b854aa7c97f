// A selectable element that names the gamepad button icon shown as its select hint.
public interface IHighlightIcon
{
    string GetHelpIcon();
}
