/*
 * Each Update sends a ray from the caster point along the light direction down to the ground
 * plane. It then rewrites the four corners and the colour of a road-aligned quad held by the
 * PatchMesh base, in rootTransform's local space. The patch is hidden whenever there is no ground
 * hit within maxDistance.
 */
using UnityEngine;
using CarX;

/// <summary>
/// A soft patch cast from a caster point along lightDirection onto the road (y = 0). The quad is
/// width by length scaled by uvPart, and fades out as the road gets maxDistance away.
/// </summary>
public class ShadowPatch : PatchMesh
{
	private const float ROAD_OFFSET = 0.01f;

	public Transform rootTransform;
	public Transform casterTransform;
	public Vector3 lightDirection = Vector3.down;
	public Vector3 shadowForward = Vector3.forward;
	public IRayTracer rayTracer;
	public Vector3 localPosition;
	public float maxDistance = 1f;
	public float alpha = 1f;

	private readonly float halfWidth;
	private readonly float halfLength;

	public ShadowPatch(int index, Vector3[] vertices, Color32[] colors, int[] triangles, Vector2[] uv,
		float width, float length, Vector2 uvx, Vector2 uvPart) : base(index, vertices, colors, triangles, uv, uvx)
	{
		halfWidth = width * uvPart.x * 0.5f;
		halfLength = length * uvPart.y * 0.5f;
	}

	public void Update()
	{
		var origin = casterTransform.position + rootTransform.rotation * localPosition;
		var direction = lightDirection.normalized;
		// Distance along the normalized light ray down to y = 0; a ray that does not point
		// downward gets -1 and is hidden. E.g. origin.y 0.5 and direction (0, -1, 0) give 0.5.
		var distance = direction.y < 0f ? origin.y / -direction.y : -1f;
		if (distance < 0f || distance > maxDistance)
		{
			// All four corners collapse onto the origin with zero alpha, so the quad draws nothing
			// while the result stays in the same local space.
			var hidden = rootTransform.InverseTransformPoint(origin);
			Update(hidden, hidden, hidden, hidden, new Color32(255, 255, 255, 0));
			return;
		}

		var center = origin + direction * distance + Vector3.up * ROAD_OFFSET;
		// The caster's forward is flattened onto the ground; a caster facing straight up or down
		// flattens to zero and falls back to world forward.
		var forward = Vector3.ProjectOnPlane(casterTransform.rotation * shadowForward, Vector3.up).normalized;
		if (forward == Vector3.zero)
			forward = Vector3.forward;
		var right = Vector3.Cross(Vector3.up, forward) * halfWidth;
		forward *= halfLength;

		// The patch fades linearly with distance: alpha 1, distance 0.25 and maxDistance 1 give
		// 0.75, which becomes byte 191.
		var strength = Mathf.Clamp01(alpha * (1f - distance / maxDistance));
		Update(rootTransform.InverseTransformPoint(center - forward + right),
			rootTransform.InverseTransformPoint(center - forward - right),
			rootTransform.InverseTransformPoint(center + forward + right),
			rootTransform.InverseTransformPoint(center + forward - right),
			new Color32(255, 255, 255, (byte)(strength * 255)));
	}
}
