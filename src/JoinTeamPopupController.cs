/*
 * Popup that closes and then opens the team search screen when join is clicked; back closes it.
 */
using UnityEngine;

public class JoinTeamPopupController : NguiScreenController
{
    public void OnJoinClicked()
    {
        CloseScreen(() => uiManager.Open<SearchTeamController>());
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }
}
