/*
 * Handles touches on one element of a layout list. Drags are forwarded to the parent draggable
 * list, and a press released without any drag selects the element, optionally after an animation.
 * The parent list is found lazily by walking up the hierarchy and is then cached. Setting Index
 * renames the object and asks the list to refresh element data. SetContext only pushes data when
 * the index passed in matches the element's own index.
 */
using UnityEngine;
using System;

namespace NguiLayouts.Lists
{
    /// <summary>
    /// Классы для совместной работы с NguiLayoutListAbstract
    /// </summary>
    /// 
    public class NguiLayoutListsElement : QuickGettersMonoBehaviour
    {
        [SerializeField]
        private bool animated = false;
        [SerializeField]
        private bool enableSelect = true;
        [SerializeField]
        private bool blockReselect = false;

        [SerializeField]
        private TweenAlpha highlightSprite;

        private NguiLayoutListAbstract layoutList;

        /// <summary>
        /// Stays -1 until Index is first set. The setter clamps to non-negative values, so it never
        /// goes back to -1.
        /// </summary>
        private int index = -1;

        protected NguiLayoutListAbstract LayoutList
        {
            get
            {
                if (layoutList == null)
                {
                    layoutList = this.gameObject.SlowlyGetFirstParentByType<NguiLayoutListAbstract>();
                }

                return layoutList;
            }
        }

        public NguiLayoutListDraggableAbstract LayoutListDraggable
        {
            get { return LayoutList as NguiLayoutListDraggableAbstract; }
        }

        public int Index
        {
            get { return index; }
            set
            {
                var oldIndex = index;

                // Negative values become 0.
                index = value.Clamp(0, int.MaxValue);

                // Refreshes when the data context holds a different index or the index itself
                // changed. Assigning the same value while the context agrees triggers nothing.
                if ((ItemDataContext != null && !ItemDataContext.Index.Equals(index))
                    || !index.Equals(oldIndex))
                {
                    LayoutList.SetElementsDataInvalidAndUpdate();
                }

                // Zero-padded to four digits: index 7 gives Element-0007.
                gameObject.name = "Element-" + index.ToString("0000");
            }
        }

        private void Awake()
        {
            if (highlightSprite != null)
            {
                highlightSprite.PlayReverse();
            }
        }

        #region EZDataBasedItem fixes

        public virtual void SetContext(int itemIndex, object obj)
        {
            var context = obj as EZData.Context;

            // Ignores calls for other indices and objects that are not an EZData.Context.
            if (context != null && 
                ItemDataContext != null 
                && itemIndex.Equals(Index))
            {
                ItemDataContext.SetIndex(Index);
                ItemDataContext.SetContext(context);
            }
        }

        #endregion

        #region Touches processing

        void OnDrag(Vector2 delta)
        {
            if (LayoutListDraggable == null || delta.IsZero())   return;

            LayoutListDraggable.Drag(delta);

            // Marks the gesture as a drag so that the release in OnPress does not select the
            // element.
            dragged = true;

            if (highlightSprite != null)
            {
                highlightSprite.PlayReverse();
            }
        }

        private bool dragged = false;

        void OnPress(bool isPressing)
        {
            if (isPressing)
            {
                // Every new press clears the drag flag from the previous gesture.
                dragged = false;
            }
            else 
            {
                if (LayoutListDraggable != null)
                {
                    LayoutListDraggable.StopDragging();
                }

                if (!dragged)
                {
                    // Выбор элемента только когда не тащили
                    SelectElement();
                }
            }

            if (highlightSprite != null)
            {
                if (isPressing)
                {
                    highlightSprite.PlayForward();
                }
                else
                {
                    highlightSprite.PlayReverse();
                }
            }
        }

        /// <summary>
        /// Runs a full press and release with no drag in between, so it goes through the same
        /// selection path as a tap.
        /// </summary>
        public void EmulatePress()
        {
            OnPress(true);
            OnPress(false);
        }

        protected void SelectElement()
        {
            // Skips selection when selection is disabled, when the list is animating an element
            // and does not allow selection meanwhile, or when reselect is blocked and this element
            // is already the focused one.
            if (!enableSelect || (LayoutList.ElementAnimating 
                && !LayoutList.AllowSelectWhenAnimate)
                || (blockReselect && IsSelected())) return;

            if (animated && SelfEVTELIXAnimation != null)
            {
                // Flags the list as animating before the animation starts, so other elements' taps
                // are skipped by the check above unless AllowSelectWhenAnimate is set.
                // SelectInCollection is handed to Play.
                LayoutList.SetElementAnimating();
                SelfEVTELIXAnimation.Play(SelectInCollection);
            }
            else
            {
                SelectInCollection();
            }
        }

        private void SelectInCollection()
        {
            // Stops when IsNullOrInactive reports this element as null or inactive.
            if (this.IsNullOrInactive()) return;

            LayoutList.SelectElementInCollection(this);
        }

        private bool IsSelected()
        {
            return LayoutList.DataProvider.FocusIndex == Index;
        }

        #endregion
    }
}
