/*
 * A screen that puts the three strings given to Init into its three labels and closes itself when
 * back is pressed.
 */
using UnityEngine;

public class AwesomePlayerController : NguiScreenController
{
    [SerializeField]
    UILabel textLine1Label;

    [SerializeField]
    UILabel textLine2Label;

    [SerializeField]
    UILabel textLine3Label;

    public void Init(string text1, string text2, string text3)
    {
        textLine1Label.text = text1;
        textLine2Label.text = text2;
        textLine3Label.text = text3;
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }
}
