using UnityEngine;

/// <summary>
/// Small funds card: the amount won.
/// </summary>
public class ItemSmallFundsSubcontroller : AbstractItemSubcontroller
{
    [SerializeField]
    private UILabel amountLabel;

    public void Init(int amount)
    {
        amountLabel.text = amount.ToString("N0");
    }
}
