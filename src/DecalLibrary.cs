/*
 * Maps decal ids to asset names in both directions, loads decal textures and icons from Resources,
 * and groups a car's available decals into packs for display. The id table is read once in the
 * constructor. GetDecal keeps only the most recently built Decal, so repeated requests for the
 * same decal reuse it. GetDecalPacks filters a stock car's decal assets and splits each two-part
 * name into pack and decal; DecalPackDesc later rebuilds those names.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;
using Keyframe = UnityEngine.Keyframe;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using System.Linq;
using EVTELIX;

public class DecalLibrary
{
    [Inject]
    private Settings settings;

    [Inject]
    private VipManager vipManager;

    public readonly Dictionary<int, string> DecalsById;
    private Decal lastDecal;
    private readonly Dictionary<string, int> decalsByAssetName;

    public DecalLibrary() {
        DecalsById = CustomizationManager.ReadCustomizationAssets("Decals/Decals", 2);
        // ToDictionary throws on a repeated key, so two ids sharing one asset name make the
        // constructor fail.
        decalsByAssetName = DecalsById.ToDictionary(x => x.Value, x => x.Key);
    }

    public virtual Texture2D[] GetIcons(string[] decalAssetNameArray) {
        // An asset name like "Pack/Name" becomes the path "Decals/Pack/Decals/Name_icon"; every
        // slash is replaced, not just the first.
        return decalAssetNameArray.Select(id => Resources.Load("Decals/" + id.Replace("/", "/Decals/") + "_icon", typeof(Texture2D)) as Texture2D).ToArray();
    }

    public int GetDecalId(string packName, string decalName) {
        // Joins with a slash to match the keys built from DecalsById, so "Pack" and "Name" give
        // "Pack/Name".
        string assetName = packName + "/" + decalName;
        return decalsByAssetName.GetOrDefault(assetName);
    }

    public string GetDecalAssetName(int decalId) {
        return DecalsById.GetOrDefault(decalId);
    }

    public string GetDecalAssetName(CustomizationAsset decalAsset) {
        return decalAsset == null ? null : GetDecalAssetName(decalAsset.Id);
    }

    public Decal GetDecal(CustomizationAsset decalAsset) {
        return decalAsset == null ? null : GetDecal(GetDecalAssetName(decalAsset.Id));
    }


    private Decal GetDecal(string assetName)
    {
        if(string.IsNullOrEmpty(assetName)) {
            return null;
        }

        // One-entry cache: only a repeat of the latest name is served without loading.
        if (lastDecal != null && lastDecal.assetName == assetName) {
            return lastDecal;
        }

        Texture2D tex = GetDecalTexture(assetName);
        if( tex == null) {
            Debug.LogWarning ("Can't find texture for decal: "+assetName);
            return null;
        }

        Decal newDecal = new Decal ();
        newDecal.assetName = assetName;
        newDecal.bitmap = tex;
        // The type is chosen by substring: any name containing "Shape" anywhere becomes a Shape
        // decal.
        newDecal.decalType = assetName.Contains("Shape")? Decal.DecalType.Shape:Decal.DecalType.Image;
        newDecal.width = newDecal.bitmap.width;
        newDecal.height = newDecal.bitmap.height;
        lastDecal = newDecal;
        return newDecal;
    }

    protected virtual Texture2D GetDecalTexture(string assetName) {
        return Resources.Load("Decals/" + assetName.Replace("/", "/Decals/"), typeof(Texture2D)) as Texture2D;
    }

    public DecalPackDesc[] GetDecalPacks(PlayerCar playerCar) {
        var decalPackDescList = new List<DecalPackDesc>();
        var nameToDesc = new Dictionary<string, DecalPackDesc>();
        foreach (CustomizationAsset asset in playerCar.StockCar.Customizations.Decals) {
            if (asset.Hidden) {
                continue;
            }
            // VIP decals are listed only when the VIP config is active and the customization level
            // is not -1.
            if (asset.Vip && (!vipManager.IsVipConfigActive() || vipManager.GetCustomizationActiveLevel() == -1)) {
                continue;
            }
            string assetName = GetDecalAssetName(asset);
            if (string.IsNullOrEmpty(assetName)) {
                continue;
            }
            string[] a = assetName.Split('/');
            //Some decal path has another inner structure like "Pack/01/ProjectTextPlate"
            //So, we will show only first two members.
            if (a.Length != 2) {
                continue;
            }
            string packName = a[0];
            DecalPackDesc decalPackDesc;
            // Packs are kept in order of first appearance; later decals from the same pack are
            // appended to the existing entry.
            if (nameToDesc.ContainsKey(packName)) {
                decalPackDesc = nameToDesc[packName];
            }
            else {
                decalPackDesc = new DecalPackDesc();
                decalPackDesc.name = packName;
                decalPackDesc.icon = GetPackIcon(packName);
                decalPackDesc.info = new List<DecalPackDesc.DecalInfo>();
                nameToDesc[packName] = decalPackDesc;
                decalPackDescList.Add(decalPackDesc);
            }
            var decalInfo = new DecalPackDesc.DecalInfo();
            decalInfo.id = asset.Id;
            // For example, "Stripes/Wide" gives pack "Stripes" and decal "Wide".
            decalInfo.name = a[1];
            decalPackDesc.info.Add(decalInfo);
        }

        return decalPackDescList.ToArray();
    }

    protected virtual Texture2D GetPackIcon(string packName) {
        return Resources.Load("Decals/" + packName + "/icon", typeof(Texture2D)) as Texture2D;
    }
}
