/*
 * Init builds a fixed mesh of MAX_SEGMENTS quads, each with its own four vertices, UVs and two
 * triangles, and a separate GameObject to render it. LateUpdate follows the wheel: while the skid
 * volume stays at or above MIN_SKID, it joins the last point to the current one once they are at
 * least MIN_SEGMENT_LENGTH apart. AddSegment writes that quad into the next ring slot and uploads
 * the vertex and colour arrays again. Because the marks object is not parented to the car,
 * OnDestroy removes it and the mesh itself.
 */
using UnityEngine;

using CX = CarX;

/// <summary>
/// Lays skidmarks on the road (y = 0) under a wheel while it skids. The marks live in their own
/// mesh outside the car; the oldest segments are reused once MAX_SEGMENTS are laid.
/// </summary>
public class WheelSkidmark : MonoBehaviour
{
	private const int MAX_SEGMENTS = 256;
	private const float MIN_SKID = 0.5f;
	private const float MIN_SEGMENT_LENGTH = 0.1f;
	private const float ROAD_OFFSET = 0.01f;

	private CarRace car;
	private CX.IWheel wheel;
	private float width;
	private GameObject marks;
	private Mesh mesh;
	private Vector3[] vertices;
	private Color32[] colors;
	/// <summary>
	/// Ring index of the next quad to write; it wraps to 0 after MAX_SEGMENTS - 1.
	/// </summary>
	private int segment;
	/// <summary>
	/// False after a skid ends, so the next skid starts a new strip instead of joining the old one.
	/// </summary>
	private bool hasLast;
	private Vector3 lastPoint;

	public void Init(CarRace car, CX.IWheel wheel, Material material)
	{
		this.car = car;
		this.wheel = wheel;
		var geometryWheel = GetComponent<Wheel>();
		// 0.2 is the width used when this object has no Wheel component.
		width = geometryWheel != null ? geometryWheel.Width : 0.2f;

		vertices = new Vector3[MAX_SEGMENTS * 4];
		colors = new Color32[MAX_SEGMENTS * 4];
		var triangles = new int[MAX_SEGMENTS * 6];
		var uv = new Vector2[MAX_SEGMENTS * 4];
		for (var i = 0; i < MAX_SEGMENTS; i++)
		{
			uv[i * 4] = new Vector2(0f, 0f);
			uv[i * 4 + 1] = new Vector2(0f, 1f);
			uv[i * 4 + 2] = new Vector2(1f, 0f);
			uv[i * 4 + 3] = new Vector2(1f, 1f);
			// The quad's two triangles, (2,1,0) and (1,2,3), share the diagonal between vertices 1
			// and 2.
			triangles[i * 6] = i * 4 + 2;
			triangles[i * 6 + 1] = i * 4 + 1;
			triangles[i * 6 + 2] = i * 4;
			triangles[i * 6 + 3] = i * 4 + 1;
			triangles[i * 6 + 4] = i * 4 + 2;
			triangles[i * 6 + 5] = i * 4 + 3;
		}

		mesh = new Mesh { name = "Skidmarks" };
		// Marked dynamic because the vertices and colours are rewritten for each new segment.
		mesh.MarkDynamic();
		mesh.vertices = vertices;
		mesh.colors32 = colors;
		mesh.uv = uv;
		mesh.triangles = triangles;

		marks = new GameObject("Skidmarks " + name);
		marks.AddComponent<MeshFilter>().mesh = mesh;
		marks.AddComponent<MeshRenderer>().sharedMaterial = material;
	}

	private void LateUpdate()
	{
		if (wheel == null)
			return;

		var skid = wheel.GetSkidVolume();
		// Marks are laid just above y = 0, whatever the wheel's own height.
		var point = new Vector3(transform.position.x, ROAD_OFFSET, transform.position.z);
		// A car that is inactive in the hierarchy also breaks the strip.
		if (skid < MIN_SKID || !car.gameObject.activeInHierarchy)
		{
			hasLast = false;
			return;
		}
		if (!hasLast)
		{
			hasLast = true;
			lastPoint = point;
			return;
		}
		if (Vector3.Distance(point, lastPoint) < MIN_SEGMENT_LENGTH)
			return;

		// Alpha grows with the skid above the threshold. Skid 0.8 gives 0.3 × 255 = 76.5, cast to
		// 76; skid 1.5 or more gives 255.
		AddSegment(lastPoint, point, (byte)(Mathf.Clamp01(skid - MIN_SKID) * 255));
		lastPoint = point;
	}

	private void AddSegment(Vector3 start, Vector3 end, byte alpha)
	{
		// A horizontal vector across the direction of travel, half the wheel width long, so the
		// quad is as wide as the wheel.
		var side = Vector3.Cross(Vector3.up, (end - start).normalized) * (width * 0.5f);
		var i = segment * 4;
		vertices[i] = start + side;
		vertices[i + 1] = start - side;
		vertices[i + 2] = end + side;
		vertices[i + 3] = end - side;
		var color = new Color32(0, 0, 0, alpha);
		for (var k = 0; k < 4; k++)
			colors[i + k] = color;
		// Once the ring wraps, the oldest quad is overwritten.
		segment = (segment + 1) % MAX_SEGMENTS;

		mesh.vertices = vertices;
		mesh.colors32 = colors;
		// The bounds must follow the new vertices, or marks outside the old bounds could be
		// culled.
		mesh.RecalculateBounds();
	}

	private void OnDestroy()
	{
		if (marks != null)
			Destroy(marks);
		if (mesh != null)
			Destroy(mesh);
	}
}
