/*
 * Rebuilds the VIP pages each time the screen starts or is shown. The header labels are refreshed,
 * the old pages under pagesRoot are destroyed, and one page is made for each configured level from
 * 1 up. Labels on a page are found by child path and filled only when they exist. The activate
 * button shows on levels already reached while the VIP status purchase is active, and it opens a
 * product list popup set up for VIP time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One page per VIP level under pagesRoot, built from pagePrefab: the level, its points, its
/// bonuses, and on reached levels the button that opens the VIP status purchase list.
/// </summary>
public class VipInfoScreen : PlanimatedScreen
{
	[Inject] VipManager vipManager;

	[SerializeField] Text levelTxt;
	[SerializeField] Text pointsTxt;
	[SerializeField] RectTransform pagesRoot;
	[SerializeField] GameObject pagePrefab;

	protected override void OnStart()
	{
		UpdateView();
	}

	protected override void OnShow()
	{
		UpdateView();
	}

	void UpdateView()
	{
		if (levelTxt != null)
			levelTxt.text = vipManager.CurrentVipLevel.ToString();
		if (pointsTxt != null)
			pointsTxt.text = vipManager.CurrentVipPoints.ToString();
		// Without a root or a prefab, only the header labels are updated.
		if (pagesRoot == null || pagePrefab == null)
			return;

		foreach (Transform child in pagesRoot)
			DestroyImmediate(child.gameObject);
		// Levels are numbered from 1. With VipConfigLevelsCount 5, the pages VipPage-1 to
		// VipPage-5 are made.
		for (int level = 1; level <= vipManager.VipConfigLevelsCount; level++)
		{
			var config = vipManager.GetVipLevelConfig(level);
			var page = Instantiate(pagePrefab, pagesRoot);
			page.name = "VipPage-" + level;
			page.SetActive(true);
			SetText(page, "VipContent/Text-Level", "labelVipLevel".Localize(level));
			SetText(page, "VipContent/Text-Points", config.VipPoints.ToString());
			// One line for each bonus. Each label key is built from the bonus key and formatted
			// with the bonus value.
			SetText(page, "VipContent/Text-Bonuses", string.Join("\n",
				config.Bonuses.Select(b => ("labelVipBonus" + b.Key).Localize(b.Value))));
			var activate = page.transform.Find("VipContent/ActivateButton");
			if (activate != null)
			{
				// Example: at current level 3, pages 1 to 3 show the button and page 4 and up hide
				// it.
				bool canActivate = level <= vipManager.CurrentVipLevel && vipManager.IsVipStatusPurchaseActive();
				activate.gameObject.SetActive(canActivate);
				var button = activate.GetComponent<Button>();
				if (button != null)
				{
					// Removing the listeners first leaves OpenStatusPurchase as the button's only
					// handler.
					button.onClick.RemoveAllListeners();
					button.onClick.AddListener(OpenStatusPurchase);
				}
			}
		}
	}

	/// <summary>
	/// Writes only when the path exists and holds a Text; otherwise the page keeps the prefab's
	/// text.
	/// </summary>
	static void SetText(GameObject page, string path, string text)
	{
		var label = page.transform.Find(path);
		if (label != null && label.GetComponent<Text>() != null)
			label.GetComponent<Text>().text = text;
	}

	void OpenStatusPurchase()
	{
		var screen = uiManager.Open<ProductListPopupScreen>();
		// The ProductListVipTime added here is initialised with the popup it sits on.
		screen.gameObject.AddComponent<ProductListVipTime>().Init(screen);
	}

	public override void OnBackPressed()
	{
		CloseScreen();
	}
}
