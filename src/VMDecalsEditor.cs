using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Decal editor: decals of the car's packs, listed one element each, are added to one side of the car
/// at a time, and the selected one is moved, scaled, turned or removed; each change is drawn on the
/// car at once.
/// </summary>
public class VMDecalsEditor : VMCustomizationBase
{
    [Inject]
    private DecalLibrary decalLibrary;

    [SerializeField]
    private UniversalList decalsList;

    private DecalView side = DecalView.LEFT;
    private DecalLayer selected;

    protected override void Initialize()
    {
        base.Initialize();
        CustomizationManager.BeginDecalEdit();
        // One element for each decal of the car's packs, named "Pack/Decal"; a click adds it to the
        // side shown.
        decalsList.Clear();
        foreach (var pack in decalLibrary.GetDecalPacks(settings.Profile.PlayerCars.CurrentCar))
        {
            foreach (var info in pack.info)
            {
                var name = pack.name + "/" + info.name;
                decalsList.AddElement(true, CustomizationManager.GetDecalAsset(info.id),
                    item => item.ItemBehaviour.GetComponentInChildren<UILabel>().text = name);
            }
        }
        decalsList.OnItemClick += item => AddDecal((CustomizationAsset) item.CustomData);
    }

    public override void OnBackPressed()
    {
        CustomizationManager.EndDecalEdit();
        CustomizationManager.RefreshDecalsActions();
        CustomizationManager.SaveDraft();
        CloseScreen(() =>
        {
            uiManager.Open<VMCustomizationMain>().SetSelectedButton(CustomizationButton.Decals);
        });
    }

    public void SelectSide(DecalView decalView)
    {
        side = decalView;
        selected = null;
    }

    public void SelectDecal(DecalLayer layer)
    {
        selected = layer;
        CustomizationManager.CacheDecalLayers(side, selected);
    }

    public void AddDecal(CustomizationAsset decalAsset)
    {
        var layer = CustomizationManager.AddDecal(side, decalAsset);
        if (layer == null)
        {
            return;
        }
        SelectDecal(layer);
        CustomizationManager.ApplyDecalLayer(side, selected);
        CustomizationManager.RefreshDecalsActions();
    }

    /// <summary>
    /// Moves the selected decal by a part of the side's plane, and scales and turns it by the
    /// given amounts, all in the plain (not server) form.
    /// </summary>
    public void ChangeDecal(Vector2 move, float scale, float angle)
    {
        if (selected == null)
        {
            return;
        }
        selected.X += MathfUtils.ToServerValue(move.x);
        selected.Y += MathfUtils.ToServerValue(move.y);
        selected.Scale += MathfUtils.ToServerValue(scale);
        selected.Angle += MathfUtils.ToServerValue(angle);
        CustomizationManager.ApplyDecalLayer(side, selected);
    }

    public void FlipDecal()
    {
        if (selected == null)
        {
            return;
        }
        selected.Flipped = !selected.Flipped;
        CustomizationManager.ApplyDecalLayer(side, selected);
    }

    public void RemoveDecal()
    {
        if (selected == null || !CustomizationManager.RemoveDecal(side, selected))
        {
            return;
        }
        selected = null;
        CustomizationManager.ApplyAllDecals();
        CustomizationManager.RefreshDecalsActions();
    }
}
