// Stand-in for the right-to-left text library's RTLStringProcessor: nothing is drawn here, so text is kept as it is.
public static class RTLStringProcessor
{
    public static string FixPersian(string text)
    {
        return text;
    }
}
