/*
 * Shows a car class tier as an icon. It binds to a CarClassTier property and writes the tier's
 * icon name into the required UISprite.
 */
using EZData;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class CarClassTierKeySpriteBinding : NguiBindingWithCenterers
{
    #region Impelementation

    private Property<CarClassTier> property;

    protected override void Bind()
    {
        property = FindProperty<CarClassTier>(GetPath(), OnChange);
    }

    protected override void Unbind()
    {
        if (property != null)
        {
            property.OnChange -= OnChange;
        }
        property = null;
    }

    protected override void OnChange()
    {
        // With no bound property or a null tier the sprite name is cleared, so no stale icon
        // remains.
        if (property == null || property.GetValue() == null)
        {
            Sprite.spriteName = string.Empty;
        }
        else
        {
            Sprite.spriteName = property.GetValue().GetIconName();
        }
    }
    #endregion
}
