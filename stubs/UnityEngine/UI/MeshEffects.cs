// Stand-in for UnityEngine.UI's mesh modifiers: BaseMeshEffect, VertexHelper and UIVertex (the engine can't be had here).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
    }
}

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    /// <summary>
    /// Graphic here builds no mesh, so it never calls ModifyMesh, unlike Unity, which passes each
    /// rebuilt mesh to the graphic's mesh modifiers.
    /// </summary>
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        protected Graphic graphic
        {
            get { return GetComponent<Graphic>(); }
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class VertexHelper
    {
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Vertices.Count; } }

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices)
            {
                stream.Add(m_Vertices[i]);
            }
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = m_Vertices.Count;
            for (int i = 0; i < verts.Count; i++)
            {
                m_Vertices.Add(verts[i]);
                m_Indices.Add(start + i);
            }
        }
    }
}
