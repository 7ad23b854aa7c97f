/*
 * Serves as the base for ground projections and owns a dynamic mesh. Subclasses fill its vertex,
 * color, triangle and UV arrays through ShadowPatch objects, one slot per patch. The mesh is built
 * lazily on the first RefreshShadow and rebuilt after OnDisable destroys it. Every frame the
 * patches are updated and the new vertices and colors are copied into the mesh.
 */
using System.Linq;
using CarX;


using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public abstract class GroundShadow : MonoBehaviour
{
    protected IRayTracer rayTracer;

    [SerializeField] protected Transform sun;

    protected Mesh mesh;
    protected Vector3[] vertices;
    protected Color32[] colors;
    protected int[] triangles;
    protected Vector2[] uv;

    public ShadowPatch bodyShadow;
    
    protected ShadowPatch sunShadow;

    protected abstract int PatchesCount { get; }

    protected abstract void CreateShadowPatches();

    private void CreateMeshAndPatches()
    {
        mesh = new Mesh { name = "GroundShadow" };
        mesh.MarkDynamic();
        mesh.hideFlags = HideFlags.DontSave;
        // The arrays hold four vertices and six triangle indices per patch, so PatchesCount must
        // cover every patch index a subclass creates.
        vertices = new Vector3[PatchesCount * PatchMesh.vertexCount];
        triangles = new int[PatchesCount * PatchMesh.trianglesCount];
        uv = new Vector2[PatchesCount * PatchMesh.vertexCount];
        colors = new Color32[PatchesCount * PatchMesh.vertexCount];

        CreateShadowPatches();

        mesh.vertices = vertices;
        mesh.colors32 = colors;
        mesh.triangles = triangles;
        mesh.uv = uv;
        // All normals point straight up.
        mesh.normals = Enumerable.Repeat(Vector3.up, mesh.vertexCount).ToArray();
        GetComponent<MeshFilter>().mesh = mesh;
    }

    protected virtual void UpdateShadowPatches()
    {
        bodyShadow.Update();

        if (sun != null) sunShadow.Update();
    }

    private void Update()
    {
        RefreshShadow();
    }

    protected void RefreshShadow()
    {
        if (mesh == null) CreateMeshAndPatches();

        UpdateShadowPatches();
        mesh.vertices = vertices;
        mesh.colors32 = colors;
        // Bounds are a fixed 3-unit box at the local origin, so culling ignores where the vertices
        // actually land.
        mesh.bounds = new Bounds(Vector3.zero, Vector3.one * 3f);
    }

    private void OnDisable()
    {
        // Once destroyed, the mesh compares equal to null, so the next RefreshShadow rebuilds both
        // the mesh and the patches.
        DestroyImmediate(mesh);
        bodyShadow = null;
        sunShadow = null;
    }
}
