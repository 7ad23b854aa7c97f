using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Decal editor: decals are added to one side of the car at a time, and the selected one is moved,
/// scaled, turned or removed; each change is drawn on the car at once.
/// </summary>
public class VMDecalsEditor : VMCustomizationBase
{
    private DecalView side = DecalView.LEFT;
    private DecalLayer selected;

    protected override void Initialize()
    {
        base.Initialize();
        CustomizationManager.BeginDecalEdit();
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
