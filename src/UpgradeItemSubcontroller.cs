using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// One upgrade of the upgrades list: its unit, plus points, the rank change it brings and its
/// install price, with markers for a new blueprint and for the selection. Items sit side by side,
/// one list index per item width.
/// </summary>
public class UpgradeItemSubcontroller : MonoBehaviour
{
	[SerializeField]
	private UILabel unitLabel;
	[SerializeField]
	private UILabel rankLabel;
	[SerializeField]
	private UILabel priceLabel;
	[SerializeField]
	private GameObject premiumPriceGO;
	[SerializeField]
	private GameObject[] starGOs;
	[SerializeField]
	private GameObject markerNewGO;
	[SerializeField]
	private GameObject blueprintGO;
	[SerializeField]
	private GameObject selectionGO;

	private bool selected;

	public UpgradeItemDataModel DataModel { get; private set; }

	public int Index { get; private set; }

	public bool Selected
	{
		get
		{
			return selected;
		}

		set
		{
			selected = value;
			selectionGO.SetActive(value);
		}
	}

	/// <summary>
	/// A press chooses this item in the list that holds it.
	/// </summary>
	public void OnPressed()
	{
		GetComponentInParent<UpgradesListSubcontroller>().SelectElement(this);
	}

	public void Init(int index, UpgradeItemDataModel dataModel, bool selected)
	{
		Index = index;
		Selected = selected;
		UpdateDataModel(dataModel);
	}

	/// <summary>
	/// Animated, the item slides to its new place; otherwise it is put there at once.
	/// </summary>
	public void ChangeIndex(int index, float width, bool animated = false)
	{
		Index = index;
		var pos = new Vector3(width * index, 0f, 0f);
		if (animated)
		{
			TweenPosition.Begin(gameObject, 0.15f, pos, true);
		}
		else
		{
			transform.localPosition = pos;
		}
	}

	/// <summary>
	/// A premium price is shown when the install costs premium funds, the funds price otherwise.
	/// </summary>
	public void UpdateDataModel(UpgradeItemDataModel dataModel)
	{
		DataModel = dataModel;
		unitLabel.text = dataModel.Category.GetUpgradeUnitName(dataModel.Unit, false);
		rankLabel.text = dataModel.CarRankAffect > 0 ? "+" + dataModel.CarRankAffect : dataModel.CarRankAffect.ToString();
		for (int i = 0; i < starGOs.Length; i++)
		{
			starGOs[i].SetActive(i < dataModel.PlusPoints);
		}

		Price price = dataModel.InstallPrice ?? new Price();
		bool premium = price.PremiumAmount > 0;
		premiumPriceGO.SetActive(premium);
		priceLabel.text = (premium ? price.PremiumAmount : price.Amount).ToString("N0");

		markerNewGO.SetActive(dataModel.IsNew);
		blueprintGO.SetActive(dataModel.InventoryItem != null);
	}
}
