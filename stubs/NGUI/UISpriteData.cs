// Stand-in for NGUI's UISpriteData (NGUI can't be had here): one sprite's place in an atlas.
[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}
