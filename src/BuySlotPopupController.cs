/*
 * A confirmation popup that shows a question and a premium cost, and keeps two optional callbacks
 * from Init. OK hands onOk to CloseScreen, and back hands onCancel to it.
 */
using UnityEngine;

public class BuySlotPopupController : NguiScreenController
{
    [SerializeField]
    private UILabel premium;

    [SerializeField]
    private UILabel message;

    private System.Action onOk;
    private System.Action onCancel;


    public override void OnBackPressed()
    {
        // Back counts as cancel, so onCancel, which may be null, is what reaches CloseScreen.
        CloseScreen(onCancel);
    }

    public void Init(string questionLabel, int cost, System.Action onOk = null, System.Action onCancel = null)
    {
        this.onOk = onOk;
        this.onCancel = onCancel;
        premium.text = cost.ToString();
        message.text = questionLabel;
    }

    public void OnOkPressed()
    {
        CloseScreen(onOk);
    }
}
