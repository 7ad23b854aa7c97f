// Stand-in for UnityEngine.UI's layout components: they keep their settings, no layout is computed (the engine can't be had here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        [SerializeField]
        private float m_MinWidth = -1f;
        [SerializeField]
        private float m_MinHeight = -1f;
        [SerializeField]
        private float m_PreferredWidth = -1f;
        [SerializeField]
        private float m_PreferredHeight = -1f;

        public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }

        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }

        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }

        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField]
        protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        protected float m_Spacing;
        [SerializeField]
        protected bool m_ChildForceExpandWidth = true;
        [SerializeField]
        protected bool m_ChildForceExpandHeight = true;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }

        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; } }

        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; } }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField]
        protected Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField]
        protected int m_ConstraintCount = 2;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }

        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }
    }

    public class ContentSizeFitter : UIBehaviour
    {
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }

        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }
}
