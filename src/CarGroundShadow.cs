

/*
 * Builds a car's ground shadow from a downward body patch, four wheel patches and an optional sun
 * patch, all written into GroundShadow's shared mesh arrays. Init must run first: it stores the
 * car, ray tracer and sun, then RefreshShadow creates the mesh, which calls CreateShadowPatches
 * and reads car.Geometry. Each frame the base Update refreshes the body and sun patches, and the
 * override here adds the wheels.
 */
using CarX;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class CarGroundShadow : GroundShadow
{
    private static readonly Vector2 bodyUVx = new Vector2(0.34f, 1f);
    private static readonly Vector2 bodyUVPart = new Vector2(1.8f, 1.5f);

    private static readonly Vector2 wheelUVx = new Vector2(0f, 0.34f);
    private static readonly Vector2 wheelUVPart = new Vector2(3.2f, 1.6f);
    private CarBase car;

    private ShadowPatch[] wheelShadows;

    public void Init(CarBase car, IRayTracer rayTracer, Transform sun = null)
    {
        this.car = car;
        this.rayTracer = rayTracer;
        this.sun = sun;
        RefreshShadow();
    }

    protected override int PatchesCount
    {
        // Slots are 0 for the body, 1 to 4 for the wheels and 5 for the sun.
        get { return sun != null ? 6 : 5; }
    }

    protected override void CreateShadowPatches()
    {
        var bounds = car.Geometry.Bounds;
        // Taking absolute sizes keeps min.y at the bottom even if the geometry bounds carry a
        // negative size.
        bounds.size = new Vector3(Mathf.Abs(bounds.size.x), Mathf.Abs(bounds.size.y), Mathf.Abs(bounds.size.z));
        var shadowPosition = bounds.center;
        shadowPosition.y = bounds.min.y;

        // With underglow the body shadow shrinks to 70%, so a 1.8 by 4.2 footprint becomes 1.26 by
        // 2.94.
        var scale = car.Geometry.HasUnderglow ? 0.7f : 1f;
        bodyShadow = new ShadowPatch(0, vertices, colors, triangles, uv, bounds.size.x * scale, bounds.size.z * scale, bodyUVx, bodyUVPart)
        {
            rootTransform = transform,
            casterTransform = car.Geometry.BodyLocator,
            lightDirection = Vector3.down,
            rayTracer = rayTracer,
            localPosition = shadowPosition,
            maxDistance = 1f,
            alpha = 1f
        };

        wheelShadows = new ShadowPatch[4];
        for (var i = 0; i < 4; i++)
        {
            var wheel = car.Geometry.GetWheel(i);
            // Each patch is one wheel width wide and one diameter long. It sits one radius below
            // the rim and is shifted half a width along the rim's right axis, which the inverse
            // rotation turns into this object's local frame. For example, radius 0.33 and width
            // 0.24 place it 0.33 down and 0.12 sideways.
            wheelShadows[i] = new ShadowPatch(i + 1, vertices, colors, triangles, uv, wheel.Width, wheel.Radius * 2f, wheelUVx, wheelUVPart)
            {
                rootTransform = transform,
                casterTransform = wheel.RimParent,
                lightDirection = Vector3.down,
                shadowForward = Vector3.right,
                rayTracer = rayTracer,
                localPosition = Vector3.down * wheel.Radius +
                                Quaternion.Inverse(transform.rotation) * wheel.RimParent.right * wheel.Width * 0.5f,
                maxDistance = 0.5f,
                alpha = 1f
            };
        }

        if (sun != null)
        {
            sunShadow = new ShadowPatch(5, vertices, colors, triangles, uv, bounds.size.x, bounds.size.z, bodyUVx, bodyUVPart)
            {
                rootTransform = transform,
                casterTransform = car.Geometry.BodyLocator,
                lightDirection = sun.forward,
                rayTracer = rayTracer,
                localPosition = bounds.center,
                maxDistance = 15f,
                alpha = 0.4f
            };
        }
    }

    protected override void UpdateShadowPatches()
    {
        base.UpdateShadowPatches();

        // Wheels are updated only here, so the base class needs no knowledge of them.
        for (var i = 0; i < 4; i++)
            wheelShadows[i].Update();
    }
}
