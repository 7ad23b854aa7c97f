// Stand-in for NGUI's UIAtlas (NGUI can't be had here): the named sprites of an atlas.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (var s in spriteList)
            if (s.name == name) return s;
        return null;
    }
}
