// Stand-in for NGUI's UIRoot (NGUI can't be had here): the top of an NGUI hierarchy.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int manualWidth = 1280;
    public int manualHeight = 720;

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
}
