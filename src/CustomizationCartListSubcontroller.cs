/*
 * Lays out one cart row per action held by the customization manager in a vertical scroll list.
 * Refill returns all rows to a pool, reuses pooled rows or clones the template prefab, and stacks
 * them by the prefab's collider height. It then resets or keeps the scroll position depending on
 * whether the content overflows the panel. The template itself is the first pooled row.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomizationCartListSubcontroller : MonoBehaviour
{
	[Inject] private CustomizationManager customizationManager;
	[SerializeField] private GameObject actionPrefab;
	
	private float prefabHeight;
	private UIPanel panel;
	private UIScrollView scrollView;

	private readonly List<CustomizationCartListItemSubcontroller> pool = new List<CustomizationCartListItemSubcontroller>( 0 );
	private readonly List<CustomizationCartListItemSubcontroller> actionItems = new List<CustomizationCartListItemSubcontroller>( 0 );

	private bool firstFill = true;

	private void Awake()
	{
		DependencyInjector.Inject( this );
		
		panel = gameObject.GetComponent<UIPanel>();
		scrollView = gameObject.GetComponent<UIScrollView>();
		prefabHeight = actionPrefab.GetComponent<BoxCollider>().size.y;
		// The hidden template is pooled, so the first Refill uses it as row 0 before cloning.
		pool.Add( actionPrefab.GetComponent<CustomizationCartListItemSubcontroller>() );
		actionPrefab.SetActive( false );
	}
	
	public void Refill()
	{
		ClearActionItems();
		// Spacing is height plus 5%: with height 100, row i sits at -50 - 105*i.
		float offset = prefabHeight * 1.05f;
		for ( int i = 0; i < customizationManager.ActionsCount; i++ )
		{
			CustomizationAction action = customizationManager.GetAction( i );
			CustomizationCartListItemSubcontroller item = GetActionItem( i );
			item.gameObject.SetActive( true );
			item.name = "Item-" + i.ToString( "0000" );
			item.Init( action );
			item.transform.SetLocalYPos( -prefabHeight / 2 - (offset) * i );
		}

		// n heights plus 5% of a height per gap, e.g. 3 rows of 100 give 310.
		float totalHeight = actionItems.Count * prefabHeight + prefabHeight * 0.05f * (actionItems.Count - 1);
		
		// On the first fill, or when everything fits, the view snaps to the top of the clip area;
		// otherwise only Press(false) is sent.
		if (firstFill || totalHeight < panel.height)
		{
			scrollView.Reset(new Vector2(0f, -(panel.height - panel.clipSoftness.y * 2) / 2f));
		}
		else
		{
			scrollView.Press(false);
		}
		scrollView.enabled = totalHeight >= panel.height;
		
		firstFill = false;
	}

	private void ClearActionItems()
	{
		pool.AddRange( actionItems );
		actionItems.Clear();

		foreach ( CustomizationCartListItemSubcontroller cem in pool )
		{
			cem.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// Negative indices clamp to 0; rows are appended until the index exists.
	/// </summary>
	private CustomizationCartListItemSubcontroller GetActionItem( int index )
	{
		if ( index < 0 )
		{
			index = 0;
		}

		while ( index >= actionItems.Count )
		{
			AddActionItem();
		}

		return actionItems[ index ];
	}

	private void AddActionItem()
	{
		CustomizationCartListItemSubcontroller cem = null;
		if ( pool.Count > 0 )
		{
			cem = pool[ pool.Count - 1 ];
			pool.Remove( cem );
		}
		else
		{
			GameObject eGO = actionPrefab.Instantiate( transform );
			cem = eGO.GetComponent<CustomizationCartListItemSubcontroller>();
		}
		actionItems.Add( cem );
	}

	public void ResetScrollView()
	{
		GetComponent<UIScrollView>().ResetPosition();
	}
}
