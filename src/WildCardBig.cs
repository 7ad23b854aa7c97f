/*
 * Fills a large wild card. Its type, cast to int, picks the background colour and how many stars
 * to switch on. The type is also appended to the title and description localisation keys.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class WildCardBig : InventoryItemTile
{
    [SerializeField] Text title;
    [SerializeField] Image background;
    [SerializeField] Image[] stars;
    [SerializeField] Text description;

    public override void Init(EVTELIX.Network.Thrift.Model.InventoryItem item)
    {
        base.Init(item);
        background.color = InventoryItemTile.BackgroundColor[(int)item.WildCard.Type];
        // Turns on the first N stars but switches none off, so stars needs at least that many
        // entries.
        for (int i = 0; i < (int)item.WildCard.Type; i++)
        {
            stars[i].gameObject.SetActive(true);
        }
        title.text = ("labelInventory_WildCard_" + item.WildCard.Type).Localize();
        // The description key uses the improver description prefix with the wild card type
        // appended.
        description.text = ("labelInventory_Improver_Description_" + item.WildCard.Type).Localize();
    }
}
