/*
 * Fills one cart row for a pending customization action. Init stores the action and shows either
 * the free marker or the premium price. It then hides every action icon, casts the action to its
 * concrete class by type, and enables and fills only that type's icon group. Labels use
 * localization keys built from a prefix plus an enum value. OnDelete finds the cart view model
 * among the parents and asks it to remove the stored action.
 */
using UnityEngine;
using EZData;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class CustomizationCartListItemSubcontroller : MonoBehaviour
{
	[Inject] private DecalLibrary decalLibrary;
	[Inject] private CustomizationManager customizationManager;
	[Inject] private CarAssetManager carAssetManager;
	
	[SerializeField] private GameObject priceFreeGO;
	[SerializeField] private GameObject priceGO;
	[SerializeField] private UILabel priceLabel;
	[SerializeField] private UILabel actionNameLabel;
	
	[SerializeField] private GameObject customPaintActionIconGO;
	[SerializeField] private Transform customPaintDetailsContainerTransform;
	
	[SerializeField] private GameObject decalsActionIconGO;
	[SerializeField] private UITexture decalsActionTexture;
	[SerializeField] private UISprite decalsActionColorSprite;
	
	[SerializeField] private GameObject rimsActionIconGO;
	[SerializeField] private UITexture rimsActionTexture;
	[SerializeField] private UISprite rimsActionColorSprite;
	
	[SerializeField] private GameObject stockPaintActionIconGO;
	[SerializeField] private UISprite stockPaintActionColorSprite;

    [SerializeField] private GameObject tintActionIconGO;
    [SerializeField] private UISprite tintActionColorSprite;

	[SerializeField] private GameObject customPartsActionIconGO;

    [SerializeField] private GameObject underglowActionIcon;

    public void Init(CustomizationAction action)
	{
		DependencyInjector.Inject( this );
		Action = action;
		// A zero amount shows the free marker and a positive amount the price label; a negative
		// amount hides both.
		priceFreeGO.SetActive( Action.Price.PremiumAmount == 0 );
		priceGO.SetActive( Action.Price.PremiumAmount > 0 );
		priceLabel.text = Action.Price.PremiumAmount.ToString("0");
		
		// Rows are reused by the cart list for other action types, so every icon group is hidden
		// before one is chosen; otherwise an earlier icon would stay visible.
		DisableAllIcons();
		if(Action.ActionType == ActionType.CustomPaint)
		{
			CustomPaintAction customPaintAction = (CustomPaintAction) Action;
			actionNameLabel.text = ("Cart__CustomPaint_" + customPaintAction.CarPart).Localize();
			customPaintActionIconGO.SetActive( true );
			// Children are named after car parts. Only the child matching the action's part is
			// activated, but every child gets the action's color.
			foreach(Transform t in customPaintDetailsContainerTransform)
			{
				t.gameObject.SetActive( t.name.Equals( customPaintAction.CarPart.ToString() ) );
				t.GetComponent<UISprite>().color = customPaintAction.Color;
			}
		}
		else if(Action.ActionType == ActionType.Decals)
		{
			DecalsAction decalsAction = (DecalsAction) Action;
			actionNameLabel.text = ("Cart__Decal_" + decalsAction.DecalsActionType).Localize();
			decalsActionIconGO.SetActive( true );
			// Deletions take the decal from the old layer, all other decal actions from the new
			// layer.
			int decalId = decalsAction.DecalsActionType == DecalsActionType.Delete ? decalsAction.DecalLayerOld.DecalId : decalsAction.DecalLayerNew.DecalId;
			// The icon lookup takes an array of asset names, so a one-name array is passed and the
			// first texture used.
			Texture2D[] textures = decalLibrary.GetIcons( new []{ decalLibrary.GetDecalAssetName( decalId ) } );
			decalsActionTexture.mainTexture = textures[0];
			Color? color = decalsAction.GetColor();
			if( color.HasValue )
			{
				decalsActionColorSprite.gameObject.SetActive( true );
				decalsActionColorSprite.color = color.Value;
			}
			else
			{
				decalsActionColorSprite.gameObject.SetActive( false );
			}
		}
		else if(Action.ActionType == ActionType.Rims)
		{
			RimsAction rimsAction = (RimsAction) Action;
			actionNameLabel.text = "Cart__Rims".Localize();
			rimsActionIconGO.SetActive( true );
			if (rimsAction.AssetName != null)
			{
				rimsActionTexture.mainTexture = carAssetManager.GetRimThumbnail( rimsAction.AssetName );
			}
			// The swatch is visible only when the rim action carries a color; white is assigned
			// otherwise.
			rimsActionColorSprite.gameObject.SetActive( rimsAction.Color.HasValue );
			rimsActionColorSprite.color = rimsAction.Color.HasValue ? rimsAction.Color.Value : Color.white;
		}
		else if(Action.ActionType == ActionType.StockPaint)
		{
			StockPaintAction stockPaintAction = (StockPaintAction) Action;
			actionNameLabel.text = "Cart__StockPaint".Localize();
			stockPaintActionIconGO.SetActive( true );
			stockPaintActionColorSprite.color = stockPaintAction.UnityColor;
		}
        else if( Action.ActionType == ActionType.Tint )
        {
            TintAction tintAction = ( TintAction ) Action;
            actionNameLabel.text = "Cart__Tint".Localize();
            tintActionIconGO.SetActive( true );
            tintActionColorSprite.color = tintAction.UnityColor;
        }
		else if(Action.ActionType == ActionType.CustomParts)
		{
			actionNameLabel.text = "LabelBodyKit".Localize();
			customPartsActionIconGO.SetActive( true );
		}
        else if( Action.ActionType == ActionType.Underglow )
        {
            UnderglowAction underglowAction = ( UnderglowAction ) Action;
            actionNameLabel.text = ( "Cart__Underglow_" + underglowAction.UnderglowActionType ).Localize();
            underglowActionIcon.SetActive( true );
        }
    }

	private void DisableAllIcons()
	{
        customPaintActionIconGO.SetActive( false );
		decalsActionIconGO.SetActive( false );
		rimsActionIconGO.SetActive( false );
		stockPaintActionIconGO.SetActive( false );
        tintActionIconGO.SetActive( false );
        customPartsActionIconGO.SetActive( false );
        underglowActionIcon.SetActive( false );
    }

	/// <summary>
	/// Needs a VMCustomizationCart on this object or an ancestor; the cart performs the removal.
	/// </summary>
	public void OnDelete()
	{
		VMCustomizationCart mvCart = GetComponentInParent<VMCustomizationCart>();
		mvCart.DeleteAction(Action);
	}

	/// <summary>
	/// Action last passed to Init, which OnDelete hands back to the cart.
	/// </summary>
	public CustomizationAction Action { get; private set; }
}
