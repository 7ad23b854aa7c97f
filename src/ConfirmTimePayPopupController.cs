using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ConfirmTimePayPopupController : NguiScreenController
{
    [SerializeField]
    private UILabel message1;
    [SerializeField]
    private UILabel message2;
    [SerializeField]
    private UILabel timer;
    [SerializeField]
    private UILabel priceLabel;
    [SerializeField]
    private UILabel buttonLabel;
    [SerializeField]
    private bool buttonLabelToUpper = true;

    private int timeStamp;
    private Price currentPrice;
    private Action onNegative;
    private Action onPositive;

    /// <summary>
    /// Back counts as declining, so onNegative must be set by Init before this screen can close.
    /// </summary>
    public override void OnBackPressed()
    {
        onNegative();
        CloseScreen();
    }

    /// <summary>
    /// Initialize with params
    /// </summary>
    /// <param name="ts"></param> The timer timestamp
    /// <param name="locKey1"></param> first message key
    /// <param name="locKey2"></param> second message key
    /// <param name="button"></param> button text
    /// <param name="price"></param> price needed for Button
    /// <param name="negative"></param> action on pressing negative button
    /// <param name="positive"></param> action on pressing positive button
    public void Init(int ts, string locKey1, string locKey2, string button, Price price, Action negative, Action positive)
    {
        onNegative = negative;
        onPositive = positive;

        timeStamp = ts;
        message1.text = locKey1.Localize();
        message2.text = locKey2.Localize();
        buttonLabel.text = button.Localize(); 
        if(buttonLabelToUpper)
        {
            buttonLabel.text = buttonLabel.text.ToUpper();
        }
        currentPrice = price;
        priceLabel.text = price.PremiumAmount.ToString();
    }

    /// <summary>
    /// With too little premium currency the popup stays open and the positive action is not run.
    /// </summary>
    public void OnButtonPressed()
    {
        if(!currentPrice.IsEnoughPremiumFunds(settings.Profile))
        {
            uiManager.Open<NotEnoughPremiumController>();
        }
        else
        {            
            onPositive();
            CloseScreen();
        }
    }

    /// <summary>
    /// Refreshes the countdown every physics step against the server clock, not the device clock.
    /// </summary>
    private void FixedUpdate()
    {
        timer.text = DateUtils.GetTimeLeft(timeStamp, settings.CurrentServerTimestamp, DateUtils.TimeFormat.DHMS);
    }
}
