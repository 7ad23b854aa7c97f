/*
 * Drives the filter toolbar and a sticky filter header for a horizontally scrolling list of
 * blueprints that is split into filtered blocks. InitBlankBlocks stores the block anchors sorted
 * by x, and both the snap button and the per-frame header update read that list. Clicking the view
 * and filter mode buttons flips or cycles global Options values and refreshes the toolbar text.
 * OnNextBlock scrolls the content so the next block lines up at the viewport origin. Every frame,
 * Update moves the sticky header so it shows the block currently scrolled past.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class MechanicScreenFilterTools : MonoBehaviour
{
	public event Action OnFilterChanged;
	public event Action OnFilterSnapped;

	[Header("Filter tools")]
	[SerializeField]
	private Button nextBlock;
	[SerializeField]
	private Text filterModeText;
	[SerializeField]
	private Text viewModeText;

	[Header("Static filter block")]
	[SerializeField]
	private FilterBlock staticFilter;

	[SerializeField]
	private RectTransform staticFilterRoot;

	/// <summary>
	/// Sorted by anchored x, so an index order matches the left-to-right order of blocks in the
	/// content.
	/// </summary>
	private List<Tuple<RectTransform, MechanicInventoryFilter.FilterKey>> blankBlocksXAscending;
	private BlueprintSmall[] blueprintPool;
	private RectTransform contentRoot;
	private RectTransform scrollRect;
	private ScrollRect scroll;

	public void Init(FilterBlock[] blockPool, BlueprintSmall[] blueprintPool, ScrollRect scroll)
	{
		this.blueprintPool = blueprintPool;
		contentRoot = scroll.content;
		this.scroll = scroll;
		scrollRect = scroll.GetComponent<RectTransform>();
	}

	public void InitBlankBlocks(Dictionary<RectTransform, MechanicInventoryFilter.FilterKey> blankBlock)
	{
		// Update and UpdateFilterTools read this list, so this call must happen before either of
		// them runs.
		blankBlocksXAscending = blankBlock.Select(k => new Tuple<RectTransform, MechanicInventoryFilter.FilterKey>(k.Key, k.Value)).OrderBy(t => t.Item1.anchoredPosition.x).ToList();
		UpdateFilterTools();
	}

	public void UpdateView()
	{
		UpdateFilterTools();
		UpdateViewMode();
	}

	public void OnViewModeBtn()
	{
		Options.IsBlueprintsAdvancedView = !Options.IsBlueprintsAdvancedView;
		UpdateViewMode();
		UpdateFilterTools();
	}

	public void OnFilterModeBtn()
	{
		// Cycles through the enum by position and wraps around; with three modes, index 2 goes
		// back to 0.
		Options.MechanicFilterMode = (MechanicInventoryFilter.FilterMode)(((int)Options.MechanicFilterMode + 1) % Enum.GetValues(typeof(MechanicInventoryFilter.FilterMode)).Length);
		UpdateFilterTools();
		OnFilterChanged.Fire();
	}

	public void OnNextBlock()
	{
		SnapToNearestBlock();
	}

	/// <summary>
	/// Scrolls so the nearest block lying more than 5 units right of the viewport origin lands on
	/// that origin. It wraps back to the leftmost block when no such block exists or the content's
	/// end is already in view.
	/// </summary>
	private void SnapToNearestBlock()
	{
		// With one block or none there is nowhere to move, which matches the disabled button in
		// UpdateFilterTools.
		if (blankBlocksXAscending.Count <= 1)
		{
			return;
		}

		//Find next block relative to right-screen-bound
		float? nextBlockXOffset = null;
		var minBlockXOffset = float.MaxValue;
		foreach (var block in blankBlocksXAscending)
		{
			var blockRelative = block.Item1.GetPositionInOtherObjectsCoordinates(scrollRect);
			if (blockRelative.x < minBlockXOffset)
			{
				minBlockXOffset = blockRelative.x; 
			}
			// Blocks already at, behind or within 5 units of the origin are skipped; among the
			// rest, the one with the smallest offset wins.
			if (Mathf.Abs(blockRelative.x) < 0.1f || blockRelative.x < 5f)
			{
				continue;
			}
			if (nextBlockXOffset == null)
			{
				nextBlockXOffset = blockRelative.x;
			}
			else
			{
				nextBlockXOffset = Mathf.Abs(nextBlockXOffset.Value) > Mathf.Abs(blockRelative.x) ? blockRelative.x : nextBlockXOffset;
			}
		}

		var contentMax = contentRoot.TransformPoint(contentRoot.rect.size);
		var scrollRelativeContentMax = scrollRect.InverseTransformPoint(contentMax);
		// The end counts as visible when the content's far edge is inside the viewport width or
		// within 5 units of it.
		bool isEndOnScreenVisible = scrollRelativeContentMax.x < scrollRect.rect.size.x || Mathf.Abs(scrollRelativeContentMax.x - scrollRect.rect.size.x) < 5f;

		if (nextBlockXOffset == null || isEndOnScreenVisible)
		{
			nextBlockXOffset = minBlockXOffset;
		}

		//Calculate delta offset to snap next block to right-screen-bound
		var currentPos = contentRoot.anchoredPosition;
		currentPos.x -= nextBlockXOffset.Value;

		//Set scroll content position not lower than left-screen-bound, otherwise there will be blank gap between content right-bound and screen right-bound
		var minContentPos = scrollRect.rect.size.x - scroll.content.rect.size.x;
		// Example: with a viewport of 800 and content of 2000, the minimum is -1200. A target of
		// -1300 is clamped to -1200.
		if (currentPos.x < minContentPos)
		{
			currentPos.x = minContentPos;
		}

		//Set content position
		contentRoot.anchoredPosition = currentPos;
		// Zeroing velocity keeps ScrollRect inertia from dragging the content away from the
		// snapped position.
		scroll.velocity = Vector2.zero;

		OnFilterSnapped.Fire();
		// Refreshed right away so the header matches the new position without waiting for the next
		// Update.
		UpdateStaticFilter();
	}

	private void UpdateFilterTools()
	{
		viewModeText.text = Options.IsBlueprintsAdvancedView ? "labelCrewMechanicManageViewMode_Advanced".Localize() : "labelCrewMechanicManageViewMode_Simple".Localize();

		// The localization key is built from the enum value's name.
		filterModeText.text = ("labelCrewMechanicManageFilter_" + Options.MechanicFilterMode).Localize();
		
		nextBlock.interactable = blankBlocksXAscending.Count > 1;
	}

	private void UpdateViewMode()
	{
		blueprintPool.ForEach(p => p.UpdateViewMode());
	}

	private void Update()
	{
		UpdateStaticFilter();
	}

	/// <summary>
	/// Uses the first block whose right edge is past the viewport origin. The sticky header is
	/// hidden while the first block has not yet scrolled past.
	/// </summary>
	private void UpdateStaticFilter()
	{
		//Finding first visible block
		int blockToFollowId = blankBlocksXAscending.FindIndex(o => scrollRect.InverseTransformPoint(o.Item1.GetWorldBounds().max).x > 0);

		// No block has its right edge past the origin, so the last block is pinned, and Init is
		// called only if the header holds no valid model.
		if (blockToFollowId == -1)
		{
			staticFilterRoot.gameObject.SetActive(true);
			staticFilterRoot.anchoredPosition = new Vector2(0, staticFilterRoot.anchoredPosition.y);
			if (!staticFilter.Model.IsValid())
			{
				staticFilter.Init(blankBlocksXAscending.Last().Item2);
			}
			return;
		}

		var maxXBlockBounds = blankBlocksXAscending[blockToFollowId].Item1.GetWorldBounds();
		var maxXBlockBoundsRelative = scrollRect.InverseTransformPoint(maxXBlockBounds.min).x;

		if (blockToFollowId == 0 && maxXBlockBoundsRelative > 0)
		{
			staticFilterRoot.gameObject.SetActive(false);
			return;
		}

		if (!staticFilterRoot.gameObject.activeSelf)
		{
			staticFilterRoot.gameObject.SetActive(true);
		}

		// If blockToFollowId is 0, reaching this point means its left edge is at or left of the
		// origin. So the index - 1 in the branches below is always at least 0.
		if (maxXBlockBoundsRelative.EqualsByEpsilon(0) || maxXBlockBoundsRelative < 0)
		{
			staticFilterRoot.anchoredPosition = new Vector2(0, staticFilterRoot.anchoredPosition.y);
			var filterKey = blankBlocksXAscending[blockToFollowId].Item2;
			if (!staticFilter.Model.Equals(filterKey))
			{
				staticFilter.Init(filterKey);
			}
		}
		else if (maxXBlockBoundsRelative > staticFilterRoot.rect.size.x)
		{
			staticFilterRoot.anchoredPosition = new Vector2(0, staticFilterRoot.anchoredPosition.y);
			var filterKey = blankBlocksXAscending[blockToFollowId - 1].Item2; 
			if (!staticFilter.Model.Equals(filterKey))
			{
				staticFilter.Init(filterKey);
			}
		}
		else
		{
			// The incoming block pushes the header left. With a header 200 wide and the block edge
			// at 150, the header sits at x = -50.
			staticFilterRoot.anchoredPosition = new Vector2(maxXBlockBoundsRelative - staticFilterRoot.rect.size.x, staticFilterRoot.anchoredPosition.y);
			var filterKey = blankBlocksXAscending[blockToFollowId - 1].Item2;
			if (!staticFilter.Model.Equals(filterKey))
			{
				staticFilter.Init(filterKey);
			}
		}
	}
}
