/*
 * Cuts draw calls on a car at startup by merging child meshes. Each pass collects mesh filters
 * whose material shader name starts with a prefix and groups them by a material hash. Every group
 * of two or more is baked into one mesh in this object's local space, and the source renderers are
 * deleted. CreateMeshRenderer then joins those meshes as submeshes of a new renderer with one
 * material per group, and clears the lists for the next pass. Car paint goes to a new child
 * object, and car parts go to this object.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Class for optimize graphics
/// </summary>
public class RendererBatcher : MonoBehaviour
{
    private readonly System.Collections.Generic.List<Mesh> subMeshes = new System.Collections.Generic.List<Mesh>();
    private readonly System.Collections.Generic.List<Material> materials = new System.Collections.Generic.List<Material>();

    private void Awake()
    {
        // Paint must be combined and given its renderer before the part pass, because
        // CreateMeshRenderer empties subMeshes and materials.
        CombineMeshes("N2O/Cars/CarPaint");

        var batchGo = new GameObject("CarPaintBatch");
        CreateMeshRenderer(batchGo);
        // Parenting with worldPositionStays false gives the child an identity local transform, so
        // the mesh baked in this object's local space lines up.
        batchGo.transform.SetParent(transform, false);

        CombineMeshes("N2O/Cars/CarPart");
        CreateMeshRenderer(gameObject);
    }

    private void CombineMeshes(string shaderPrefix)
    {
        var parent = transform;
        var sortedMFs = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<MeshFilter>>();
        var filters = new System.Collections.Generic.List<MeshFilter>();
        FindMeshFilters(parent, filters);
        foreach(var meshFilter in filters)
        {
            var mr = meshFilter.GetComponent<Renderer>();
            // Renderers with no material, or with a shader outside the prefix, are skipped.
            if(mr.sharedMaterial == null ||
               !mr.sharedMaterial.shader.name.StartsWith(shaderPrefix))
                continue;
            var hash = GetHash(mr.sharedMaterial);
            var sect = sortedMFs.ContainsKey(hash) ? sortedMFs[hash] : new System.Collections.Generic.List<MeshFilter>();
            sect.Add(meshFilter);
            sortedMFs[hash] = sect;
        }

        foreach(var pair in sortedMFs.Values)
        {
            // A material used by only one mesh gains nothing from merging, so that mesh keeps its
            // own renderer.
            if (pair.Count > 1)
                CombineChildMeshes(pair);
        }
    }

    private static void FindMeshFilters(Transform t, System.Collections.Generic.List<MeshFilter> filters)
    {
        // An inactive object, or one whose name contains any of these words, is skipped along with
        // its whole subtree.
        if (!t.gameObject.activeSelf || t.name.Contains("driver") || t.name.Contains("locator_wheel") ||
            t.name.Contains("frontlights"))
            return;

        var meshFilter = t.GetComponent<MeshFilter>();
        if (meshFilter != null)
            filters.Add(meshFilter);

        foreach (Transform child in t)
        {
            FindMeshFilters(child, filters);
        }
    }

    private static int GetHash(Material m)
    {
        // Materials that agree on shader, main texture name and the listed properties produce the
        // same sum and land in one group. A property the material lacks adds nothing.
        var result = m.shader.name.GetHashCode();
        if(m.HasProperty("_MainTex"))
        {
            var tex = m.GetTexture("_MainTex");
            if(tex != null)
                result += m.GetTexture("_MainTex").name.GetHashCode();
        }
        if (m.HasProperty("_FresnelFactor"))
            result += m.GetFloat("_FresnelFactor").GetHashCode();
        if (m.HasProperty("_ReflectionFactor"))
            result += m.GetFloat("_ReflectionFactor").GetHashCode();
        if (m.HasProperty("_ReflectionBlur"))
            result += m.GetFloat("_ReflectionBlur").GetHashCode();
        if (m.HasProperty("_EmissionFactor"))
            result += m.GetFloat("_EmissionFactor").GetHashCode();
        if (m.HasProperty("_Color"))
            result += m.GetColor("_Color").GetHashCode();
        if (m.HasProperty("_Cull"))
            result += m.GetFloat("_Cull").GetHashCode();

        return result;
    }

    /// <summary>
    /// Bakes every filter's mesh into this object's local space, keeps a copy of the first
    /// material, then destroys the source renderers and filters, keeping their objects.
    /// </summary>
    private void CombineChildMeshes(System.Collections.Generic.List<MeshFilter> filters)
    {
        var combinedMesh = CreateMesh();
        combinedMesh.CombineMeshes(filters.Select(CreateCombineInstance).ToArray());

        subMeshes.Add(combinedMesh);
        // This material's position in materials matches the combined mesh's position in subMeshes,
        // which makes it the material of that submesh.
        var material = new Material(filters[0].GetComponent<Renderer>().sharedMaterial);
        materials.Add(material);

        // DestroyImmediate removes the source renderers and filters at once, so the next
        // CombineMeshes pass no longer finds them.
        foreach(var filter in filters)
        {
            DestroyImmediate(filter.GetComponent<Renderer>());
            DestroyImmediate(filter);
        }
    }

    private void CreateMeshRenderer(GameObject go)
    {
        var finalMesh = CreateMesh();
        // Passing false keeps each group as its own submesh, so submesh i draws with materials[i].
        finalMesh.CombineMeshes(subMeshes.Select(CreateCombineInstance).ToArray(), false);

        var finalMeshFilter = go.AddComponent<MeshFilter>();
        finalMeshFilter.sharedMesh = finalMesh;

        var finalMeshRenderer = go.AddComponent<MeshRenderer>();
        finalMeshRenderer.sharedMaterials = materials.ToArray();

        subMeshes.Clear();
        materials.Clear();
    }
    
    private CombineInstance CreateCombineInstance(MeshFilter filter)
    {
        var instance = new CombineInstance
        {
            mesh = filter.sharedMesh,
            subMeshIndex = 0,
            transform = transform.localToWorldMatrix.inverse * filter.transform.localToWorldMatrix
        };

        return instance;
    }

    private static CombineInstance CreateCombineInstance(Mesh mesh)
    {
        var instance = new CombineInstance
        {
            mesh = mesh,
            subMeshIndex = 0,
            transform = Matrix4x4.identity
        };

        return instance;
    }

    private static Mesh CreateMesh()
    {
        var finalMesh = new Mesh { name = "GeneratedMesh" };
        finalMesh.MarkDynamic();

        return finalMesh;
    }
}
