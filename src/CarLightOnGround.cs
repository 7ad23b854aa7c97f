
/*
 * Projects one downward patch under an anchor transform to draw a car light spot on the ground,
 * using the car geometry's ray tracer. The patch is sized from this object's renderer, and Init
 * must supply the anchor and ray tracer before the mesh is built.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class CarLightOnGround : GroundShadow
{
    private static readonly Vector2 UVx = new Vector2(0f, 1f);
    private static readonly Vector2 UVPart = new Vector2(1f, 1f);

    private ShadowPatch carLight;
    private Transform anchor;

    public void Init(CarGeometry carGeometry, Transform anchor)
    {
        this.anchor = anchor;
        this.rayTracer = carGeometry.RayTracer;
        RefreshShadow();
    }

    protected override int PatchesCount
    {
        get { return 1; }
    }

    protected override void CreateShadowPatches()
    {
        var renderer = GetComponent<MeshRenderer>();

        // The renderer bounds' world-space half extents on x and z become the patch width and
        // length.
        carLight = new ShadowPatch(0, vertices, colors, triangles, uv, renderer.bounds.extents.x, renderer.bounds.extents.z, UVx, UVPart)
        {
            rootTransform = transform,
            casterTransform = anchor,
            lightDirection = Vector3.down,
            rayTracer = rayTracer,
            localPosition = Vector3.zero,
            maxDistance = 1f,
            alpha = 1f
        };
    }

    /// <summary>
    /// This override does not call the base, whose bodyShadow is never assigned in this class.
    /// </summary>
    protected override void UpdateShadowPatches()
    {
        carLight.Update();
    }
}
