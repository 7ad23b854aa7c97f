// Stand-in for UnityEngine.UI's layout components: horizontal and vertical groups place their children one after another at
// their own sizes, when rebuilt and at the end of a frame in which their children changed; a content size fitter fits its
// group to them (the engine can't be had here).
using System.Collections.Generic;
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
        static readonly List<LayoutGroup> s_Enabled = new List<LayoutGroup>();

        [SerializeField]
        protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        // the children and their sizes when last placed
        int m_Placed;

        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_Placed = 0;
            s_Enabled.Add(this);
        }

        protected override void OnDisable()
        {
            s_Enabled.Remove(this);
            base.OnDisable();
        }

        internal void Rebuild()
        {
            Place();
            m_Placed = Children();
        }

        protected virtual void Place() { }

        int Children()
        {
            int h = 17;
            foreach (Transform t in transform)
            {
                if (t is RectTransform child && child.gameObject.activeSelf)
                {
                    h = (h * 31 + child.GetHashCode()) * 31 + child.rect.size.GetHashCode();
                }
            }
            return h;
        }

        static int Depth(Transform t)
        {
            int depth = 0;
            for (; t != null; t = t.parent) depth++;
            return depth;
        }

        // the canvas update at the end of a frame: groups whose children came, went or changed size are placed again, the innermost first
        internal static void UpdateLayouts()
        {
            s_Enabled.RemoveAll(g => g == null);
            List<LayoutGroup> groups = new List<LayoutGroup>(s_Enabled);
            groups.Sort((a, b) => Depth(b.transform).CompareTo(Depth(a.transform)));
            foreach (LayoutGroup group in groups)
            {
                if (group.Children() != group.m_Placed)
                {
                    group.Rebuild();
                }
            }
        }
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

        // from the start edge (left, or top for a vertical group), each active child at its own size, spacing between them
        protected override void Place()
        {
            // Child alignment, the force-expand flags and any LayoutElement sizes are ignored
            // here, while Unity sizes and aligns children from their minimum, preferred and
            // flexible sizes and these settings.
            int axis = this is VerticalLayoutGroup ? 1 : 0;
            float position = 0f;
            float across = 0f;
            bool first = true;
            foreach (Transform t in transform)
            {
                RectTransform child = t as RectTransform;
                if (child == null || !child.gameObject.activeSelf)
                {
                    continue;
                }
                Vector2 size = child.rect.size;
                position += first ? 0f : m_Spacing;
                first = false;
                child.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Left : RectTransform.Edge.Top, position, size[axis]);
                child.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Top : RectTransform.Edge.Left, 0f, size[1 - axis]);
                position += size[axis];
                across = Mathf.Max(across, size[1 - axis]);
            }
            ContentSizeFitter fitter = GetComponent<ContentSizeFitter>();
            if (fitter != null && fitter.enabled)
            {
                RectTransform rect = (RectTransform)transform;
                // MinSize and PreferredSize fit alike, to the summed sizes and spacing along the
                // axis and the largest size across it; Unity fits to the group's minimum or
                // preferred size respectively.
                if (fitter.horizontalFit != ContentSizeFitter.FitMode.Unconstrained)
                {
                    rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, axis == 0 ? position : across);
                }
                if (fitter.verticalFit != ContentSizeFitter.FitMode.Unconstrained)
                {
                    rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, axis == 1 ? position : across);
                }
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    /// <summary>
    /// Place is not overridden, so a grid never moves its children, unlike Unity, which arranges
    /// them in cells of cellSize.
    /// </summary>
    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField]
        protected Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField]
        protected int m_ConstraintCount = 2;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }

        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }
    }

    /// <summary>
    /// A fitter resizes only through a horizontal or vertical group on the same object; on its own
    /// it does nothing, while Unity fits the object to its content's preferred size.
    /// </summary>
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        [SerializeField]
        protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField]
        protected FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }

        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; } }
    }

    public static class LayoutRebuilder
    {
        // the innermost groups first, so that a group fitted to its children has its size before its parent places it
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            foreach (Transform t in layoutRoot)
            {
                if (t is RectTransform child && child.gameObject.activeSelf)
                {
                    ForceRebuildLayoutImmediate(child);
                }
            }
            LayoutGroup group = layoutRoot.GetComponent<LayoutGroup>();
            if (group != null && group.enabled)
            {
                group.Rebuild();
            }
        }

        /// <summary>
        /// Nothing is scheduled here, unlike Unity, which queues the layout for a rebuild; a group
        /// is placed again only by the end-of-frame check in UpdateLayouts or by
        /// ForceRebuildLayoutImmediate.
        /// </summary>
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }
}
