/*
 * Popup that hosts a snap list of product tiles, a tips text and a wide subscription status tile.
 * List components such as ProductListSubscriptions fill it. Awake creates the status tile with its
 * button disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProductListPopupScreen : PlanimatedScreen
{
    [Inject]
    private ProductTileLoader tileLoader;

    [SerializeField]
    private GameObject wideTileRoot;

    [SerializeField]
    public SnapList SnapList;

    [SerializeField]
    public Text Tips;

    [HideInInspector]
    public SubscriptionStatusTileWide StatusTile;
    
    protected override void Awake()
    {
        base.Awake();
        // Created here so StatusTile exists before any list component calls its Init.
        StatusTile = tileLoader.LoadSubscriptionStatus(wideTileRoot.transform);
        StatusTile.EnableButton(false);
    }
}
