/*
 * Copies the render texture into a readable Texture2D, rasterizes the shared mesh of each renderer
 * onto it in UV space, then uploads it and blits it back. ReadTexture and WriteTexture work as a
 * pair: the texture made by the first belongs to the caller until the second destroys it. The
 * rasterizer is static and hands each covered texel to a TexelAction, so callers other than
 * DrawPaintMap can use its barycentric weights.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Draws the car's paintable surface into a paint map: every texel that a mesh's UV triangles cover
/// becomes opaque white, the base that decals are drawn over; the rest stays as it was.
/// </summary>
public class PaintMapBuilder
{
    public delegate void TexelAction(int x, int y, int triangle, Vector3 barycentric);

    public void DrawPaintMap(RenderTexture paintMap, IEnumerable<CarGeometry.MeshRendererCache> meshRenderers)
    {
        var canvas = ReadTexture(paintMap);
        foreach (var meshRendererCache in meshRenderers)
        {
            var mesh = GetMesh(meshRendererCache.MeshRenderer);
            // Renderers with no MeshFilter or no shared mesh add nothing to the map.
            if (mesh == null)
            {
                continue;
            }
            RasterizeUvTriangles(mesh.uv, mesh.triangles, canvas.width, canvas.height,
                (x, y, triangle, barycentric) => canvas.SetPixel(x, y, Color.white));
        }
        WriteTexture(canvas, paintMap);
    }

    public static Mesh GetMesh(MeshRenderer meshRenderer)
    {
        var meshFilter = meshRenderer.GetComponent<MeshFilter>();
        return meshFilter != null ? meshFilter.sharedMesh : null;
    }

    public static Texture2D ReadTexture(RenderTexture renderTexture)
    {
        var texture = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.ARGB32, false);
        renderTexture.CopyTo(texture);
        return texture;
    }

    public static void WriteTexture(Texture2D texture, RenderTexture renderTexture)
    {
        // Apply uploads the SetPixel changes; without it the blit would copy the texture's stale
        // GPU data.
        texture.Apply();
        Graphics.Blit(texture, renderTexture);
        // The texture is destroyed here, so the caller must not use it afterwards.
        Object.Destroy(texture);
    }

    /// <summary>
    /// Calls the action for every texel whose centre lies inside a triangle laid out in UV space,
    /// with the texel's barycentric weights of the triangle's three vertices.
    /// </summary>
    public static void RasterizeUvTriangles(Vector2[] uv, int[] triangles, int width, int height, TexelAction action)
    {
        if (uv.Length == 0)
        {
            return;
        }
        // A trailing index count that is not a multiple of three is ignored.
        for (int t = 0; t + 2 < triangles.Length; t += 3)
        {
            var a = Vector2.Scale(uv[triangles[t]], new Vector2(width, height));
            var b = Vector2.Scale(uv[triangles[t + 1]], new Vector2(width, height));
            var c = Vector2.Scale(uv[triangles[t + 2]], new Vector2(width, height));
            // Twice the signed area; its sign follows the winding, and dividing by it keeps inside
            // weights positive for either winding.
            float area = (b.x - a.x) * (c.y - a.y) - (c.x - a.x) * (b.y - a.y);
            // Degenerate triangles are skipped, which also prevents division by zero below.
            if (Mathf.Approximately(area, 0f))
            {
                continue;
            }
            int minX = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(a.x, Mathf.Min(b.x, c.x))));
            int maxX = Mathf.Min(width - 1, Mathf.CeilToInt(Mathf.Max(a.x, Mathf.Max(b.x, c.x))));
            int minY = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(a.y, Mathf.Min(b.y, c.y))));
            int maxY = Mathf.Min(height - 1, Mathf.CeilToInt(Mathf.Max(a.y, Mathf.Max(b.y, c.y))));
            for (int y = minY; y <= maxY; y++)
            {
                for (int x = minX; x <= maxX; x++)
                {
                    // Samples the texel centre, e.g. texel (3, 2) is tested at (3.5, 2.5).
                    var p = new Vector2(x + 0.5f, y + 0.5f);
                    float wa = ((b.x - p.x) * (c.y - p.y) - (c.x - p.x) * (b.y - p.y)) / area;
                    float wb = ((c.x - p.x) * (a.y - p.y) - (a.x - p.x) * (c.y - p.y)) / area;
                    float wc = 1f - wa - wb;
                    // Zero weights count as inside, so a texel on an edge shared by two triangles
                    // is visited by both.
                    if (wa >= 0f && wb >= 0f && wc >= 0f)
                    {
                        action(x, y, t / 3, new Vector3(wa, wb, wc));
                    }
                }
            }
        }
    }
}
