// The support SDK is not part of this build: installing and showing the FAQ are logged only.
public class HelpshiftManager
{
    bool installed;

    public void Install()
    {
        installed = true;
        Log.Info("HelpshiftManager: support SDK not available, install skipped");
    }

    public void ShowFAQ()
    {
        Log.Info("HelpshiftManager: support SDK not available, FAQ not shown" + (installed ? string.Empty : " (not installed)"));
    }
}
