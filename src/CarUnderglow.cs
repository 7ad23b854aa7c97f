/*
 * Lays four glow strips on the ground around a car: right, left, front and back. Init stores the
 * geometry and ray tracer, creates the anchor list and a per-renderer material copy, then calls
 * RefreshShadow to build the mesh. Each strip's patch follows its own anchor object, which is
 * parented to the body locator. SetColor tints the whole mesh through that material copy, and
 * OnDestroy removes the anchors.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class CarUnderglow : GroundShadow
{
    /// <summary>
    /// This count sizes the shared arrays, so it must match the number of CreateShadowPatch calls
    /// below.
    /// </summary>
    private const int UNDERGLOW_CNT = 4;
    private const float SIDE_OFFSET = 1.2f;
    private const float FRONT_OFFSET = 1.0f;
    private const float BACK_OFFSET = 0.9f;
    private const float SIDE_WIDTH_SCALE = 1f;
    private const float SIDE_LENGTH = 1.5f;
    private const float FRONT_BACK_LENGTH = 1.3f;
    private const float FRONT_BACK_WIDTH_SCALE = 2f;
    
    private static readonly Vector2 UVx = new Vector2(0f, 1f);
    private static readonly Vector2 UVPart = new Vector2(1f, 1f);

    public Color color;
    private Material material;

    private CarGeometry carGeometry;
    private ShadowPatch[] underglows;

    private List<GameObject> anchors;

    public void Init(CarGeometry carGeometry)
    {
        this.carGeometry = carGeometry;
        this.rayTracer = carGeometry.RayTracer;
        anchors = new List<GameObject>();
        // Renderer.material returns an instance for this renderer, so SetColor leaves the shared
        // asset unchanged.
        material = GetComponent<MeshRenderer>().material;
        RefreshShadow();
    }

    public void SetColor(Color color)
    {
        this.color = color;
        material.color = color;
    }

    protected override int PatchesCount
    {
        get { return UNDERGLOW_CNT; }
    }

    protected override void CreateShadowPatches()
    {
        underglows = new ShadowPatch[UNDERGLOW_CNT];
        var bounds = carGeometry.Bounds;
        bounds.size = new Vector3(Mathf.Abs(bounds.size.x), Mathf.Abs(bounds.size.y), Mathf.Abs(bounds.size.z));
        // Each strip sits at the bounds' bottom height beneath its anchor.
        var shadowPosition = new Vector3(0f, bounds.min.y, 0f);

        // Anchors are pushed outward from the bounds. With extents (0.9, 0.6, 2.1), the side
        // anchors sit at x = ±1.08, the front at z = 2.1 and the back at z = -1.89, all 0.01 up.
        // Side strips come out 2.1 wide and 1.5 long, and front and back strips 1.8 wide and 1.3
        // long.
        CreateShadowPatch(0, "UnderglowRightAnchor", new Vector3(bounds.extents.x * SIDE_OFFSET, 0.01f, 0f),
            new Vector3(0f, 91f, 0f), shadowPosition, bounds.extents.z * SIDE_WIDTH_SCALE, SIDE_LENGTH);
        CreateShadowPatch(1, "UnderglowLeftAnchor", new Vector3(-bounds.extents.x * SIDE_OFFSET, 0.01f, 0f),
            new Vector3(0f, -91f, 0f), shadowPosition, bounds.extents.z * SIDE_WIDTH_SCALE, SIDE_LENGTH);
        CreateShadowPatch(2, "UnderglowFrontAnchor", new Vector3(0f, 0.01f, bounds.extents.z * FRONT_OFFSET),
            new Vector3(0f, -1f, 0f), shadowPosition, bounds.extents.x * FRONT_BACK_WIDTH_SCALE,
            FRONT_BACK_LENGTH);
        CreateShadowPatch(3, "UnderglowBackAnchor", new Vector3(0f, 0.01f, -bounds.extents.z * BACK_OFFSET),
            new Vector3(0f, 181f, 0f), shadowPosition, bounds.extents.x * FRONT_BACK_WIDTH_SCALE,
            FRONT_BACK_LENGTH);
    }

    private void CreateShadowPatch(int index, string anchorName, Vector3 anchorPosition, Vector3 anchorRotation,
        Vector3 shadowPosition, float width, float length)
    {
        // Every call creates a new anchor object and records it in anchors, and OnDestroy destroys
        // every recorded one.
        var anchor = new GameObject(anchorName).transform;
        anchor.SetParent(carGeometry.BodyLocator);
        anchor.localPosition = anchorPosition;
        anchor.localEulerAngles = anchorRotation;
        anchors.Add(anchor.gameObject);

        underglows[index] = new ShadowPatch(index, vertices, colors, triangles, uv, width, length, UVx, UVPart)
        {
            rootTransform = transform,
            casterTransform = anchor,
            lightDirection = Vector3.down,
            rayTracer = rayTracer,
            localPosition = shadowPosition,
            maxDistance = 1f,
            alpha = 1f
        };
    }

    private void OnDestroy()
    {
        for (var i = 0; i < anchors.Count; i++)
            DestroyImmediate(anchors[i]);

        anchors.Clear();
    }

    protected override void UpdateShadowPatches()
    {
        // Only the strips are updated here; bodyShadow is never assigned in this class.
        for (var i = 0; i < underglows.Length; i++)
            underglows[i].Update();
    }
}
