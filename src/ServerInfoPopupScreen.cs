/*
 * Popup screen that shows the message passed to Init and closes on either its OK button or the
 * back action.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServerInfoPopupScreen : PlanimatedScreen
{
    [SerializeField] private Text messageTxt;

    public void Init(string message)
    {
        messageTxt.text = message;
    }

    public void OnOkPressed()
    {
        CloseScreen();
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }
}
