/*
 * Each public Show method picks a localized message and amounts from a RealtimeBetResponse and
 * hands them to the private Show. That method resets the popup's optional parts and fills its
 * rows. The caller then turns on the part its case needs: the timer and resume button for a fold,
 * or the money bag when the opponent lost.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup that shows how a real-time bet round ended, on the search screen's bet result
/// popup; the screen shows and hides it.
/// </summary>
public class BetResultController : MonoBehaviour
{
    [SerializeField]
    private Text text;
    [SerializeField]
    private GameObject timer;
    [SerializeField]
    private GameObject bagMoney;
    [SerializeField]
    private GameObject resumeButton;
    [SerializeField]
    private Button newSearchButton;
    [SerializeField]
    private RealtimeBetLabel newSearchPrice;
    [SerializeField]
    private Text cashName;
    [SerializeField]
    private RealtimeBetLabel cash;
    [SerializeField]
    private Text goldName;
    [SerializeField]
    private RealtimeBetLabel gold;
    [SerializeField]
    private GameObject bankFeeRow;
    [SerializeField]
    private Text bankFeeName;
    [SerializeField]
    private RealtimeBetLabel bankFee;
    [SerializeField]
    private Text totalName;
    [SerializeField]
    private RealtimeBetLabel totalCash;
    [SerializeField]
    private RealtimeBetLabel totalGold;

    /// <summary>
    /// The player asks to leave in their turn: what they would lose, and the turn's timer to come
    /// back before it runs out.
    /// </summary>
    public void ShowFold(RealtimeBetResponse response, bool canPayEntryFee)
    {
        // The fold case shows the player's own total both as the amount and as the total, and
        // passes no fee, so there is no bank fee row.
        Show("labelProRTMLeaveBody1A", response.PlayerTotal, null, response.PlayerTotal, response.EntryFee, canPayEntryFee);
        // These are set after Show, which turns them off, so this order matters.
        timer.SetActive(true);
        resumeButton.SetActive(true);
    }

    public void ShowPlayerLost(RealtimeBetResponse response, bool canPayEntryFee)
    {
        Show("labelProRTMLeaveBody1B", response.PlayerTotal, null, response.PlayerTotal, response.EntryFee, canPayEntryFee);
    }

    public void ShowOpponentLost(RealtimeBetResponse response, bool canPayEntryFee)
    {
        // When the opponent lost, the rows show the bank, the fee taken from it, and the prize won
        // as the total.
        Show("labelProRTMLeaveBody3", response.Bank, response.BankFee, response.PrizeWon, response.EntryFee, canPayEntryFee);
        bagMoney.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void Show(string textKey, RealtimeBet money, RealtimeBet fee, RealtimeBet total, RealtimeBet entryFee, bool canPayEntryFee)
    {
        // Null amounts read as zero cash and gold instead of failing; fee stays null to mean no
        // fee row.
        money = money ?? new RealtimeBet();
        total = total ?? new RealtimeBet();
        gameObject.SetActive(true);
        text.text = textKey.Localize();
        timer.SetActive(false);
        bagMoney.SetActive(false);
        resumeButton.SetActive(false);
        // New search is locked when the entry fee can't be paid, but its price is still shown.
        newSearchButton.interactable = canPayEntryFee;
        newSearchPrice.ParseBet(entryFee);
        cashName.text = "labelProRTMCash".Localize();
        cash.SetCash(money.Cash);
        goldName.text = "labelProRTMGold".Localize();
        gold.SetGold(money.Gold);
        bankFeeRow.SetActive(fee != null);
        if (fee != null)
        {
            bankFeeName.text = "labelProRtmBriefCharge".Localize();
            bankFee.ParseBet(fee);
        }
        totalName.text = "labelProRTMTotal".Localize();
        totalCash.SetCash(total.Cash);
        totalGold.SetGold(total.Gold);
    }
}
