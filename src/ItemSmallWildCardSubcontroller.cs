using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Small wild card card: the card's type with its stars and how many are given.
/// </summary>
public class ItemSmallWildCardSubcontroller : AbstractItemSubcontroller
{
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private UILabel countLabel;
    [SerializeField]
    private UISprite iconSprite;
    [SerializeField]
    private GameObject[] starGOs;

    public void Init(InventoryItem item, int count)
    {
        Init(item.WildCard, count);
    }

    public void Init(WildCard wildCard, int count = 1)
    {
        Init(wildCard.Type, count);
    }

    /// <summary>
    /// The count is shown only for more than one card.
    /// </summary>
    public void Init(WildCardType type, int count)
    {
        titleLabel.text = ("labelInventory_WildCard_" + type).Localize();
        iconSprite.spriteName = "Reward-WildCard-" + type;
        for (int i = 0; i < starGOs.Length; i++)
        {
            starGOs[i].SetActive(i < (int)type);
        }
        countLabel.text = count > 1 ? "x" + count : string.Empty;
    }
}
