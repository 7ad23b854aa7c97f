using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Projects the decal layers of each side (DecalView) onto the car and draws them into its paint
/// map. A side is a plane looking at the car from the left, the right or above; a layer's values
/// are in server form: X and Y place the decal's centre on that plane (0..1 across the car), Scale
/// is its width as a part of the car's smaller size on the plane, Angle turns it in degrees,
/// Flipped mirrors it. A texel gets the decal only where its surface faces that side.
/// </summary>
public class DecalMapBuilder
{
    [Inject]
    private DecalLibrary decalLibrary;

    private class DecalDisplayEntry
    {
        public Vector2[] Uv;
        public int[] Triangles;
        public Vector3[] Positions;
        public Vector3[] Normals;
    }

    private readonly List<DecalDisplayEntry> entries = new List<DecalDisplayEntry>();
    private Bounds carBounds;

    /// <summary>
    /// Takes the meshes that show decals, with their vertices in the car's own space, so that
    /// the turn of the podium does not move the decals.
    /// </summary>
    public void InitDecalDisplayEntries(IEnumerable<CarGeometry.MeshRendererCache> meshRenderers)
    {
        entries.Clear();
        bool boundsSet = false;
        foreach (var meshRendererCache in meshRenderers)
        {
            var meshRenderer = meshRendererCache.MeshRenderer;
            var mesh = PaintMapBuilder.GetMesh(meshRenderer);
            if (mesh == null || mesh.uv.Length == 0)
            {
                continue;
            }
            var geometry = meshRenderer.GetComponentInParent<CarGeometry>();
            var carTransform = geometry != null ? geometry.transform : null;
            var vertices = mesh.vertices;
            var normals = mesh.normals;
            var entry = new DecalDisplayEntry
            {
                Uv = mesh.uv,
                Triangles = mesh.triangles,
                Positions = new Vector3[vertices.Length],
                Normals = normals.Length == vertices.Length ? new Vector3[vertices.Length] : null
            };
            for (int i = 0; i < vertices.Length; i++)
            {
                var world = meshRenderer.transform.TransformPoint(vertices[i]);
                entry.Positions[i] = carTransform != null ? carTransform.InverseTransformPoint(world) : world;
                if (entry.Normals != null)
                {
                    var worldNormal = meshRenderer.transform.TransformDirection(normals[i]);
                    entry.Normals[i] = carTransform != null ? carTransform.InverseTransformDirection(worldNormal) : worldNormal;
                }
                if (!boundsSet)
                {
                    carBounds = new Bounds(entry.Positions[i], Vector3.zero);
                    boundsSet = true;
                }
                else
                {
                    carBounds.Encapsulate(entry.Positions[i]);
                }
            }
            entries.Add(entry);
        }
    }

    public void DrawDecals(RenderTexture paintMap, CarCustomizationData carCustomizationData)
    {
        if (entries.Count == 0 || carCustomizationData.Decals == null)
        {
            return;
        }
        var canvas = PaintMapBuilder.ReadTexture(paintMap);
        foreach (DecalView side in System.Enum.GetValues(typeof(DecalView)))
        {
            foreach (var layer in carCustomizationData.Decals[(int) side].Layers)
            {
                var asset = carCustomizationData.CarCustomizations.Decals == null
                    ? null
                    : carCustomizationData.CarCustomizations.Decals.Find(a => a.Id == layer.DecalId);
                var decal = decalLibrary.GetDecal(asset);
                if (decal != null)
                {
                    DrawDecal(canvas, side, layer, decal);
                }
            }
        }
        PaintMapBuilder.WriteTexture(canvas, paintMap);
    }

    private void DrawDecal(Texture2D canvas, DecalView side, DecalLayer layer, Decal decal)
    {
        var planeSize = ToPlane(side, carBounds.size, false);
        var center = new Vector2(MathfUtils.FromServerValue((int) layer.X) * planeSize.x, MathfUtils.FromServerValue((int) layer.Y) * planeSize.y);
        float width = MathfUtils.FromServerValue((int) layer.Scale) * Mathf.Min(planeSize.x, planeSize.y);
        float height = width * decal.height / decal.width;
        if (width <= 0f)
        {
            return;
        }
        var turn = Quaternion.Euler(0f, 0f, -MathfUtils.FromServerValue((int) layer.Angle));
        var layerColor = layer.Color.IntToColor();
        foreach (var entry in entries)
        {
            PaintMapBuilder.RasterizeUvTriangles(entry.Uv, entry.Triangles, canvas.width, canvas.height, (x, y, triangle, w) =>
            {
                int i0 = entry.Triangles[triangle * 3], i1 = entry.Triangles[triangle * 3 + 1], i2 = entry.Triangles[triangle * 3 + 2];
                if (entry.Normals != null && !FacesSide(side, entry.Normals[i0] * w.x + entry.Normals[i1] * w.y + entry.Normals[i2] * w.z))
                {
                    return;
                }
                var position = entry.Positions[i0] * w.x + entry.Positions[i1] * w.y + entry.Positions[i2] * w.z;
                Vector2 local = turn * (Vector3) (ToPlane(side, position - carBounds.min, true) - center);
                float u = local.x / width + 0.5f;
                float v = local.y / height + 0.5f;
                if (u < 0f || u >= 1f || v < 0f || v >= 1f)
                {
                    return;
                }
                if (layer.Flipped)
                {
                    u = 1f - u;
                }
                var texel = decal.bitmap.GetPixel((int) (u * decal.bitmap.width), (int) (v * decal.bitmap.height));
                // A shape takes the layer's colour; an image keeps its own.
                var color = decal.decalType == Decal.DecalType.Shape ? layerColor : texel;
                float alpha = texel.a * (decal.decalType == Decal.DecalType.Shape ? layerColor.a : 1f);
                var under = canvas.GetPixel(x, y);
                var drawn = Color.Lerp(under, color, alpha);
                drawn.a = Mathf.Max(under.a, alpha);
                canvas.SetPixel(x, y, drawn);
            });
        }
    }

    /// <summary>
    /// Plane coordinates of a point (or of a size, unsigned) in the car's space: the left side is
    /// seen with the car's front to the left, the right side with its front to the right, the top
    /// with its front up.
    /// </summary>
    private Vector2 ToPlane(DecalView side, Vector3 value, bool point)
    {
        switch (side)
        {
            case DecalView.LEFT:
                return new Vector2(point ? carBounds.size.z - value.z : value.z, value.y);
            case DecalView.RIGHT:
                return new Vector2(value.z, value.y);
            default:
                return new Vector2(value.x, value.z);
        }
    }

    private static bool FacesSide(DecalView side, Vector3 normal)
    {
        switch (side)
        {
            case DecalView.LEFT:
                return normal.x < 0f;
            case DecalView.RIGHT:
                return normal.x > 0f;
            default:
                return normal.y > 0f;
        }
    }
}
