
/*
 * Draws a ground blob under this object from up to two shadow patches in the mesh that
 * GroundShadow builds. One patch is cast straight down, and a second is cast along the sun's
 * forward axis when a sun transform is assigned. The component also runs in edit mode.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
public class BarrelGroundShadow : GroundShadow
{
    protected override int PatchesCount
    {
        get { return sun != null ? 2 : 1; }
    }

    protected override void CreateShadowPatches()
    {
        // The ray tracer only hits the "Road" layer, and both patches share it.
        rayTracer = new CarX.Internal.DefaultRayTracer(LayerMask.GetMask("Road"));

        // Index 0 takes the first slot, and PatchesCount reserves a second slot for index 1 only
        // when a sun is set. The sun patch reaches farther (15 against 2) and has a lower alpha.
        bodyShadow = new ShadowPatch(0, vertices, colors, triangles, uv, 1f, 1f, bodyUVx, bodyUVPart)
        {
            rootTransform = transform,
            casterTransform = transform,
            lightDirection = Vector3.down,
            rayTracer = rayTracer,
            localPosition = Vector3.zero,
            maxDistance = 2f,
            alpha = 1.5f
        };

        if (sun != null)
        {
            sunShadow = new ShadowPatch(1, vertices, colors, triangles, uv, 1f, 1f, bodyUVx, bodyUVPart)
            {
                rootTransform = transform,
                casterTransform = transform,
                lightDirection = sun.forward,
                rayTracer = rayTracer,
                localPosition = Vector3.zero,
                maxDistance = 15f,
                alpha = 0.5f
            };
        }
    }

    private static Vector2 bodyUVx = new Vector2(0f, 1f);
    private static Vector2 bodyUVPart = new Vector2(1.5f, 1.5f);
}
