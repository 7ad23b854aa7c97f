/*
 * Shows the rumble's image, loaded from "RandomRumble/RumbleEvent-" plus its Id, so Id 7 gives
 * "RandomRumble/RumbleEvent-7".
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class LoadingRumble : MonoBehaviour
{
    [SerializeField]
    RawImage typeImage;

    public void Init(Rumble rumble)
    {
        var assetManager = DependencyInjector.Resolve<UIAssetManager>();
        Texture2D tex = assetManager.LoadTexture2D("RandomRumble/RumbleEvent-" + rumble.Id);
        typeImage.texture = tex;
    }
}
