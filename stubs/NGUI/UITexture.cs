// Stand-in for NGUI's UITexture (NGUI can't be had here): a widget that shows a texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    public Texture mainTexture;
    public Flip flip = Flip.Nothing;
}
