/*
 * Copies a render texture into a Texture2D by making it the active target for ReadPixels, then
 * restores whatever was active before. The target must be at least as large as the source.
 */
using UnityEngine;

public static class RenderTextureExtensions
{
    public static void CopyTo(this RenderTexture source, Texture2D target)
    {
        var previous = RenderTexture.active;
        RenderTexture.active = source;
        target.ReadPixels(new Rect(0, 0, source.width, source.height), 0, 0);
        target.Apply();
        RenderTexture.active = previous;
    }
}
