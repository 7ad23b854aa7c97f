// Stand-in for UnityEngine's Mesh, MeshFilter, Renderer, MeshRenderer and CombineInstance: geometry arrays kept, nothing drawn (the engine can't be had here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh { get; set; }

        public int subMeshIndex { get; set; }

        public Matrix4x4 transform { get; set; }
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Vector3[] m_Normals = new Vector3[0];
        private Vector4[] m_Tangents = new Vector4[0];
        private Vector2[] m_UV = new Vector2[0];
        private Color32[] m_Colors32 = new Color32[0];
        private int[] m_Triangles = new int[0];

        /// <summary>
        /// Always true here; in Unity it is false for a mesh imported without read/write access.
        /// </summary>
        public bool isReadable { get { return true; } }

        public int vertexCount { get { return m_Vertices.Length; } }

        public int subMeshCount { get; set; } = 1;

        public Bounds bounds { get; set; }

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = Copy(value); } }

        public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = Copy(value); } }

        public Vector4[] tangents { get { return (Vector4[])m_Tangents.Clone(); } set { m_Tangents = Copy(value); } }

        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } set { m_UV = Copy(value); } }

        public Color32[] colors32 { get { return (Color32[])m_Colors32.Clone(); } set { m_Colors32 = Copy(value); } }

        public int[] triangles
        {
            get { return (int[])m_Triangles.Clone(); }
            set
            {
                m_Triangles = Copy(value);
                RecalculateBounds();
            }
        }

        private static T[] Copy<T>(T[] values)
        {
            return values != null ? (T[])values.Clone() : new T[0];
        }

        public void MarkDynamic() { }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Normals = new Vector3[0];
            m_Tangents = new Vector4[0];
            m_UV = new Vector2[0];
            m_Colors32 = new Color32[0];
            m_Triangles = new int[0];
            subMeshCount = 1;
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (var v in m_Vertices)
            {
                b.Encapsulate(v);
            }
            bounds = b;
        }

        /// <summary>
        /// Here the subMeshIndex of each instance is ignored, tangents are always emptied and every
        /// triangle goes into one list, so with mergeSubMeshes false subMeshCount is the instance
        /// count but no submesh has triangles of its own, while Unity keeps the chosen submesh of
        /// each instance and gives each instance its own submesh. Normals, UVs and colours survive
        /// only when their totals match the vertex total.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes = true, bool useMatrices = true)
        {
            var verts = new List<Vector3>();
            var normals = new List<Vector3>();
            var uv = new List<Vector2>();
            var colors = new List<Color32>();
            var tris = new List<int>();
            foreach (var c in combine)
            {
                if (c.mesh == null)
                {
                    continue;
                }
                int offset = verts.Count;
                foreach (var v in c.mesh.m_Vertices)
                {
                    verts.Add(useMatrices ? c.transform.MultiplyPoint3x4(v) : v);
                }
                foreach (var n in c.mesh.m_Normals)
                {
                    normals.Add(useMatrices ? c.transform.MultiplyVector(n).normalized : n);
                }
                uv.AddRange(c.mesh.m_UV);
                colors.AddRange(c.mesh.m_Colors32);
                foreach (int t in c.mesh.m_Triangles)
                {
                    tris.Add(t + offset);
                }
            }
            Clear();
            m_Vertices = verts.ToArray();
            m_Normals = normals.Count == verts.Count ? normals.ToArray() : new Vector3[0];
            m_UV = uv.Count == verts.Count ? uv.ToArray() : new Vector2[0];
            m_Colors32 = colors.Count == verts.Count ? colors.ToArray() : new Color32[0];
            triangles = tris.ToArray();
            subMeshCount = mergeSubMeshes ? 1 : Math.Max(1, combine.Length);
        }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField]
        private Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }

        /// <summary>
        /// Gives the shared mesh itself here, while Unity's mesh getter first gives this filter its
        /// own copy of a shared mesh and returns that.
        /// </summary>
        public Mesh mesh { get { return m_Mesh; } set { m_Mesh = value; } }
    }

    public class Renderer : Component
    {
        [SerializeField]
        private Material[] m_Materials = new Material[0];
        [SerializeField]
        private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        private Material m_Instance;

        public Bounds bounds
        {
            get
            {
                var filter = GetComponent<MeshFilter>();
                if (filter == null || filter.sharedMesh == null)
                {
                    return new Bounds(transform.position, Vector3.zero);
                }
                var local = filter.sharedMesh.bounds;
                var result = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    var corner = new Vector3((i & 1) == 0 ? local.min.x : local.max.x, (i & 2) == 0 ? local.min.y : local.max.y, (i & 4) == 0 ? local.min.z : local.max.z);
                    result.Encapsulate(transform.TransformPoint(corner));
                }
                return result;
            }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0)
                {
                    m_Materials = new Material[1];
                }
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value ?? new Material[0]; } }

        public Material material
        {
            get
            {
                var shared = sharedMaterial;
                if (shared != null && shared != m_Instance)
                {
                    m_Instance = new Material(shared) { name = shared.name + " (Instance)" };
                    sharedMaterial = m_Instance;
                }
                return m_Instance;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
