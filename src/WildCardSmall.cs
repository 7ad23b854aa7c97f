/*
 * Compact wild card tile with the same colour, star and title setup as the large version and no
 * description.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class WildCardSmall : InventoryItemTile
{
    [SerializeField] Text title;
    [SerializeField] Image background;
    [SerializeField] Image[] stars;

    public override void Init(EVTELIX.Network.Thrift.Model.InventoryItem item)
    {
        base.Init(item);

        background.color = InventoryItemTile.BackgroundColor[(int)item.WildCard.Type];
        // Stars beyond the type value keep whatever state the prefab gave them.
        for (int i = 0; i < (int)item.WildCard.Type; i++)
        {
            stars[i].gameObject.SetActive(true);
        }
        title.text = ("labelInventory_WildCard_" + item.WildCard.Type).Localize();
    }
}
