/// <summary>
/// Shows the real-prize notice; both OK and back just close it.
/// </summary>
public class RealPrizeScreen : PlanimatedScreen
{
    public void OnOkPressed()
    {
        CloseScreen();
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }
}
