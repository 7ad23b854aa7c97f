/*
 * Shows one decal thumbnail with a new marker; pressing records the decal as seen and hides the
 * marker when that returns true.
 */
using EVTELIX;
using UnityEngine;

public class DecalSubcontroller : UListSubcontrollerWithPressingObject
{
	[Inject] private CustomizationManager customizationManager;
	[SerializeField] private UITexture decalIconTexture;
	[SerializeField] private GameObject newMarker;

	public DecalData Data { get; private set; }

	public void Init(DecalData newData)
	{
		DependencyInjector.Inject(this);
		
		Data = newData;
		decalIconTexture.mainTexture = Data.Icon;
		newMarker.SetActive(customizationManager.IsNewDecal(Data.Asset.Id));
	}

	protected override void OnPressed(bool isPressed)
	{
		if (isPressed)
		{
			if (customizationManager.AddToSeenNewDecals(Data.Asset.Id))
			{
				newMarker.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Payload for Init: icon, asset whose Id drives the marker, and a lock flag.
	/// </summary>
	public struct DecalData
	{
		public Texture2D Icon;
		public EVTELIX.Network.Thrift.Model.CustomizationAsset Asset;
		public bool Locked;
	}
}
