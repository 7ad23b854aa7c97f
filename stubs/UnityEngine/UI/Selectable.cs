// Stand-in for UnityEngine.UI's Selectable: interactable state, navigation and selection (the engine can't be had here).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler
    {
        private static readonly List<Selectable> s_Selectables = new List<Selectable>();

        [SerializeField]
        private Navigation m_Navigation = Navigation.defaultNavigation;
        [SerializeField]
        private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField]
        private bool m_Interactable = true;
        [SerializeField]
        private Graphic m_TargetGraphic;

        public Navigation navigation
        {
            get { return m_Navigation; }
            set { m_Navigation = value; }
        }

        public ColorBlock colors
        {
            get { return m_Colors; }
            set { m_Colors = value; }
        }

        public Graphic targetGraphic
        {
            get { return m_TargetGraphic; }
            set { m_TargetGraphic = value; }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            // Unlike Unity, no colour or sprite transition follows a change of interactable here.
            set
            {
                if (m_Interactable == value)
                {
                    return;
                }
                m_Interactable = value;
                if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                {
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }

        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }
            for (var t = transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled)
                {
                    if (!group.interactable)
                    {
                        return false;
                    }
                    if (group.ignoreParentGroups)
                    {
                        break;
                    }
                }
            }
            return true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Selectables.Add(this);
        }

        protected override void OnDisable()
        {
            s_Selectables.Remove(this);
            base.OnDisable();
        }

        /// <summary>
        /// Unity's Select also returns while the EventSystem is already selecting something; this
        /// stub has no such check.
        /// </summary>
        public virtual void Select()
        {
            if (EventSystem.current == null)
            {
                return;
            }
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        /// <summary>
        /// Distances here run between transform positions; Unity instead starts from the point on
        /// this RectTransform's edge in the search direction and measures to the centres of the
        /// other rects.
        /// </summary>
        public Selectable FindSelectable(Vector3 dir)
        {
            dir = dir.normalized;
            Vector3 pos = transform.position;
            float maxScore = float.NegativeInfinity;
            Selectable best = null;
            foreach (var sel in s_Selectables)
            {
                if (sel == this || sel == null || !sel.IsInteractable() || sel.navigation.mode == Navigation.Mode.None)
                {
                    continue;
                }
                Vector3 vec = sel.transform.position - pos;
                float dot = Vector3.Dot(dir, vec);
                if (dot <= 0)
                {
                    continue;
                }
                float score = dot / vec.sqrMagnitude;
                if (score > maxScore)
                {
                    maxScore = score;
                    best = sel;
                }
            }
            return best;
        }

        private Selectable FindOn(Selectable explicitTarget, Navigation.Mode axis, Vector3 dir)
        {
            if (m_Navigation.mode == Navigation.Mode.Explicit)
            {
                return explicitTarget;
            }
            if ((m_Navigation.mode & axis) != 0)
            {
                return FindSelectable(transform.rotation * dir);
            }
            return null;
        }

        public virtual Selectable FindSelectableOnLeft()
        {
            return FindOn(m_Navigation.selectOnLeft, Navigation.Mode.Horizontal, Vector3.left);
        }

        public virtual Selectable FindSelectableOnRight()
        {
            return FindOn(m_Navigation.selectOnRight, Navigation.Mode.Horizontal, Vector3.right);
        }

        public virtual Selectable FindSelectableOnUp()
        {
            return FindOn(m_Navigation.selectOnUp, Navigation.Mode.Vertical, Vector3.up);
        }

        public virtual Selectable FindSelectableOnDown()
        {
            return FindOn(m_Navigation.selectOnDown, Navigation.Mode.Vertical, Vector3.down);
        }

        /// <summary>
        /// Any pointer button selects here, while Unity's Selectable returns for all but the left
        /// button.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
        }
    }
}
