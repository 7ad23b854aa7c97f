/*
 * Holds one decal pack's name, icon and decals, and rebuilds each decal's "pack/decal" asset name
 * in list order; getDecalInfo returns the first decal with a matching name, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class DecalPackDesc
{
    public Texture2D icon;

    public List<DecalInfo> info;

    public string name;

    public string[] getDecalAssetNameArray()
    {
        string prefix = name + "/";
        var assetNames = new string[info.Count];
        for (int i = 0; i < info.Count; i++) {
            string decalName = info[i].name;
            assetNames[i] = prefix + decalName;
        }

        return assetNames;
    }


    public DecalInfo getDecalInfo(string decalName)
    {
        foreach (DecalInfo v in info) {
            if (v.name == decalName) {
                return v;
            }
        }

        return null;
    }

    public class DecalInfo
    {
        public string name;

        public int sizeInMemory;
        public int id;
    }
}
