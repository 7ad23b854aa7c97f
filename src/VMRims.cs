using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Rims of one pack, one list element each: a chosen rim is installed on the car with the current rim
/// colour and profile.
/// </summary>
public class VMRims : VMCustomizationBase
{
    [SerializeField]
    private GameObject tecLogo;
    [SerializeField]
    private UniversalList list;

    public bool TECRims;

    public readonly List<CustomizationAsset> Rims = new List<CustomizationAsset>();

    protected override void Initialize()
    {
        base.Initialize();
        tecLogo.SetActive(TECRims);
        // One element for each rim of the pack, named after it; a click installs that rim.
        list.Clear();
        foreach (var rim in Rims)
        {
            var name = CustomizationManager.GetRimsName(rim);
            list.AddElement(true, rim, item => item.ItemBehaviour.GetComponentInChildren<UILabel>().text = name);
        }
        list.OnItemClick += item => SelectRim(item.Index);
    }

    public override void OnBackPressed()
    {
        CustomizationManager.SaveDraft();
        CloseScreen(() => uiManager.Open<RimPacksController>());
    }

    public void SelectRim(int index)
    {
        var rim = Rims[index];
        CustomizationManager.AddRimToSeenNewRims(rim.Id);
        CustomizationManager.DoCustomRims(rim.Id, CustomizationManager.GetCurrentRimsColor(), CustomizationManager.IsCurrentRimProfileLow());
    }

    public void SetLowProfile(bool lowProfile)
    {
        CustomizationManager.DoCustomRims(CustomizationManager.GetCurrentRimsId(), CustomizationManager.GetCurrentRimsColor(), lowProfile);
    }
}
