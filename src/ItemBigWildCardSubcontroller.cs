using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Big wild card card: the card's type with its stars and what it does.
/// </summary>
public class ItemBigWildCardSubcontroller : AbstractItemSubcontroller
{
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private UILabel descriptionLabel;
    [SerializeField]
    private UISprite iconSprite;
    [SerializeField]
    private GameObject[] starGOs;

    public void Init(WildCard wildCard)
    {
        titleLabel.text = ("labelInventory_WildCard_" + wildCard.Type).Localize();
        descriptionLabel.text = ("labelInventory_WildCardInfo_" + wildCard.Type).Localize();
        iconSprite.spriteName = "Reward-WildCard-" + wildCard.Type;
        for (int i = 0; i < starGOs.Length; i++)
        {
            starGOs[i].SetActive(i < (int)wildCard.Type);
        }
    }
}
