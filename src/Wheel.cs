using UnityEngine;

/// <summary>
/// A wheel of the car geometry: its locator, brake support, rim parents and tyre profile objects.
/// Sizes follow the tyre notation: width in mm, profile in percent of the width, rim diameter in inches.
/// </summary>
public class Wheel : MonoBehaviour
{
	private const float MM_PER_INCH = 25.4f;

	[SerializeField] private Transform support;
	[SerializeField] private Transform rimParent;
	[SerializeField] private Transform stockRimParent;
	[SerializeField] private Material stockMaterial;
	[SerializeField] private Transform defaultProfileLocator;
	[SerializeField] private Transform lowProfileLocator;
	[SerializeField] private float radius = 0.3f;
	[SerializeField] private float width = 0.2f;

	public Transform Locator { get { return transform; } }
	public Transform Support { get { return support; } }
	public Transform RimParent { get { return rimParent; } }
	public Transform StockRimParent { get { return stockRimParent; } }
	public Material StockMaterial { get { return stockMaterial; } }
	public Transform LowProfileLocator { get { return lowProfileLocator; } }
	public float Radius { get { return radius; } }
	public float Width { get { return width; } }

	/// <summary>
	/// Race wheels are the ones named with "_rc".
	/// </summary>
	public bool IsRaceWheel { get { return name.Contains("_rc"); } }
	public bool HasCustomizableRim { get { return rimParent != null; } }
	public bool IsLowProfileInstalled { get { return lowProfileLocator != null && lowProfileLocator.gameObject.activeSelf; } }

	/// <summary>
	/// Takes the parts from the variant now shown under the locator (its last active child), where it has them.
	/// </summary>
	public void InitCurrentVariant()
	{
		Transform variant = null;
		for (var i = transform.childCount - 1; i >= 0 && variant == null; i--)
		{
			if (transform.GetChild(i).gameObject.activeSelf)
				variant = transform.GetChild(i);
		}
		if (variant == null)
			return;
		support = variant.Find("support") ?? support;
		rimParent = variant.Find("rim") ?? rimParent;
		stockRimParent = variant.Find("rim_stock") ?? stockRimParent;
		defaultProfileLocator = variant.Find("tyre") ?? defaultProfileLocator;
		lowProfileLocator = variant.Find("tyre_low") ?? lowProfileLocator;
	}

	public void SetSize(int diameter, int profile, int tyreWidth)
	{
		width = tyreWidth / 1000f;
		radius = (diameter * MM_PER_INCH / 2f + tyreWidth * profile / 100f) / 1000f;
	}

	public void SetPosition(Vector3 localPosition)
	{
		transform.localPosition = localPosition;
	}

	public void InstallLowProfile()
	{
		SetProfile(true);
	}

	public void InstallDefaultProfile()
	{
		SetProfile(false);
	}

	private void SetProfile(bool low)
	{
		if (lowProfileLocator != null)
			lowProfileLocator.gameObject.SetActive(low);
		if (defaultProfileLocator != null)
			defaultProfileLocator.gameObject.SetActive(!low);
	}
}
