/*
 * Base for components that arrange their child transforms. Execute gets the cached children
 * (rebuilt only when flagged or when their count changes), calls BeforeExecute, then ProcessChild
 * for each child in forward or reverse order, then AfterExecute. Finally it raises OnExecuted and
 * can notify the nearest parent layout. Subclasses supply the abstract steps and read LayoutBounds
 * and Pivot, which come from the UIWidget on this object or, failing that, from its UIPanel.
 * Setting ChildrenChanged true clears Ready, and setting Ready false sets ChildrenChanged, so
 * either forces the next Execute to refetch children.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace NguiLayouts
{
    [ExecuteInEditMode]
    public abstract class NguiLayout : MonoBehaviour
    {
        #region Types & settings

        /// <summary>
        /// Тип детей для сортировки позиций
        /// </summary>
        public enum ProcessOrder
        {
            StartToEnd = 0,
            EndToStart = 1
        }

        public enum ExecuteOn
        {
            Manual = 0,
            Awake = 1,
            Enable = 2,
            Start = 3,
            Disable = 4
        }

        public enum ChildrenSortingType
        {
            None = 0,
            Alphabetical = 1
        }

        public enum LayoutPivotType
        {
            Manual,
            Automatic
        }

        /// <summary>
        /// When true, inactive children are collected and counted as well.
        /// </summary>
        [SerializeField]
        protected bool ConsiderInactive = false;

        [SerializeField]
        protected ChildrenSortingType SortingType = ChildrenSortingType.None;

        [SerializeField]
        protected ProcessOrder ChildrenProcessOrder = ProcessOrder.StartToEnd;

        [SerializeField]
        protected ExecuteOn ExecuteLayoutOn = ExecuteOn.Awake;

        /// <summary>
        /// When true, each processed child is registered in ChildrenOnChange.
        /// </summary>
        [SerializeField]
        protected bool ExecuteOnChildrenChange = false;

        /// <summary>
        /// When true, each Execute ends by calling OnSubLayoutExecuted on the nearest NguiLayout
        /// above this object.
        /// </summary>
        [SerializeField]
        protected bool CallParentLayoutOnExecuted = false;

        /// <summary>
        /// When true, each child's UIWidget gets MarkAsChanged right after that child is
        /// positioned.
        /// </summary>
        [SerializeField]
        protected bool UpdateWidgetTransforms = false;

        #endregion

        #region Pivots

        [SerializeField]
        private LayoutPivotType pivotType = LayoutPivotType.Automatic;
        [SerializeField]
        private UIWidget.Pivot pivot = UIWidget.Pivot.Center;

        protected UIWidget.Pivot Pivot
        {
            get 
            {
                // Automatic mode follows the widget's pivot, and uses Center for a panel without a
                // widget. Manual mode, or an object with neither component, uses the serialized
                // pivot.
                if (pivotType == LayoutPivotType.Automatic)
                {
                    if (Widget != null)
                    {
                        return Widget.pivot;
                    }
                    else if (Panel != null)
                    {
                        return UIWidget.Pivot.Center;
                    }
                }
                return pivot;
            }
        }

        #endregion


        #region Bounds and sizes handling

        private readonly NguiLayoutBounds layoutBounds = new NguiLayoutBounds();

        /// <summary>
        /// Получение размеров родительского виджета
        /// </summary>
        public NguiLayoutBounds LayoutBounds
        {
            get
            {
                // Computed once and then cached: Set only runs while the bounds are all zero, so
                // later size changes are only picked up after ForceExecute zeroes them. A panel
                // uses its clip region minus the softness on both sides: width 400 with softness
                // 10 gives 380.
                if (layoutBounds.IsZero())
                {
                    if (Widget != null)
                    {
                        layoutBounds.Set(Widget.pivot, Widget.width, Widget.height);
                    }
                    else if (Panel != null)
                    {
                        layoutBounds.Set(
                            Panel.finalClipRegion.x, Panel.finalClipRegion.y,
                            Panel.finalClipRegion.z - Panel.clipSoftness.x * 2, Panel.finalClipRegion.w - Panel.clipSoftness.y * 2
                        );
                    }
                }

                return layoutBounds;
            }
        }

        #endregion

        #region Various components

        private UIWidget widget;
        protected UIWidget Widget
        {
            get 
            {
                if (widget == null)
                {
                    widget = this.GetComponent<UIWidget>();
                }
                return widget;
            }
        }

        private UIPanel panel;
        protected UIPanel Panel
        {
            get 
            {
                if (panel == null)
                {
                    panel = this.GetComponent<UIPanel>();
                }
                return panel;
            }
        }

        private NguiLayout parentLayout;
        protected NguiLayout ParentLayout
        {
            get
            {
                // The search starts at the parent object rather than at this one. The result is
                // cached once it is non-null.
                if (parentLayout == null && transform.parent != null)
                {
                    parentLayout = transform.parent.gameObject.SlowlyGetFirstParentByType<NguiLayout>();
                }

                return parentLayout;
            }
        }

        private UIRect rect;
        protected UIRect Rect
        {
            get
            {
                if (rect == null)
                {
                    rect = this.GetComponent<UIRect>();
                }
                return rect;
            }
        }

        #endregion


        #region Children handling

        /// <summary>
        /// The cached child list that GetChildren returns. Subclasses receive this same list
        /// instance in every step.
        /// </summary>
        protected readonly List<Transform> ChildrenBuffer = new List<Transform>();

        /// <summary>
        /// Filled by ListenChild while children are processed; each transform appears at most once.
        /// </summary>
        protected readonly List<Transform> ChildrenOnChange = new List<Transform>();

        private bool childrenChanged = false;

        public bool ChildrenChanged
        {
            get { return childrenChanged; }
            set
            {
                childrenChanged = value;

                if (childrenChanged)
                {
                    ready = false;
                }
            }
        }

        public void DestroyChildren()
        {
            foreach (var child in GetChildren())
            {
                transform.DestroyChildren();
            }

            ChildrenBuffer.Clear();
        }

        protected List<Transform> GetChildren()
        {
            // Rebuilds when flagged or when the number of relevant children (all of them, or only
            // the active ones) differs from the buffer. A rename or reorder that keeps the count
            // is not noticed unless ChildrenChanged is set.
            var condition = ChildrenChanged;

            if (!condition)
            {
                var transformCount = ConsiderInactive ? transform.childCount : transform.GetActiveChildCount();

                condition = ChildrenBuffer.Count != transformCount;
            }

            if (condition)
            {
                ChildrenBuffer.Clear();

                FillChildrenBuffer();

                ChildrenChanged = false;
            }
            
            return ChildrenBuffer;
        }

        protected virtual void FillChildrenBuffer()
        {
            // Получаем активных детей
            foreach (Transform child in transform)
            {
                // activeSelf checks only the child's own flag, not whether its parents are active.
                if (ConsiderInactive || child.gameObject.activeSelf)
                {
                    ChildrenBuffer.Add(child);
                }
            }

            if (SortingType == ChildrenSortingType.Alphabetical)
            {
                // Ordinal comparison, so uppercase sorts before lowercase, and "Item10" comes
                // before "Item2".
                ChildrenBuffer.Sort((t1, t2) => { return string.Compare(t1.name, t2.name, StringComparison.Ordinal); });
            }
        }

        #endregion

        #region Top level layout execution

        private bool ready = false;
        public bool Ready
        {
            get { return ready; }
            protected set
            {
                ready = value;

                if (!ready)
                {
                    childrenChanged = true;
                }
            }
        }

        protected bool ExecuteInProgress { get; private set; }

        public event Action OnExecuted;

        public void ForceExecute()
        {
            // Clears the caches so that Execute refetches the children and, because the bounds are
            // zeroed, reads the widget or panel size again.
            ChildrenChanged = true;
            ChildrenBuffer.Clear();
            layoutBounds.Set(0, 0, 0, 0);
            Execute();
        }

        /// <summary>
        /// Положить детей в возрастающем порядке
        /// </summary>
        public void Execute()
        {
            // Блокируем срабатывание лишний раз при обработке от смены детей 
            // (например, когда меняется значение dynamic анчора и при неправильном 
            // скрипт порядке детей меняет размер родителей)
            if (ExecuteInProgress)
            {
                // Calls made while processing is running, for example from anchors that react to
                // the children being moved, are dropped rather than queued.
                return;
            }

            ExecuteInProgress = true;

            var children = GetChildren();

            // Перед проходом обрабатываем детей
            BeforeExecute(children);

            // Расставляем детей в зависимости от настроек
            if (ChildrenProcessOrder == ProcessOrder.StartToEnd)
            {
                ProcessStartToEnd(children);
            }
            else if (ChildrenProcessOrder == ProcessOrder.EndToStart)
            {
                ProcessEndToStart(children);
            }

            // The guard is lifted before AfterExecute, so AfterExecute, OnExecuted handlers and
            // the parent layout can start a new Execute.
            ExecuteInProgress = false;

            // После обработки
            AfterExecute(children);

            Ready = true;

            if (OnExecuted != null)
            {
                OnExecuted();
            }

            if (CallParentLayoutOnExecuted && ParentLayout != null)
            {
                ParentLayout.OnSubLayoutExecuted(this);
            }
        }

        /// <summary>
        /// Empty by default. It is reached from child layouts that have CallParentLayoutOnExecuted
        /// set.
        /// </summary>
        public virtual void OnSubLayoutExecuted(NguiLayout subLayout)
        {

        }

        private void ProcessStartToEnd(List<Transform> children)
        {
            for (var i = 0; i < children.Count; i++)
            {
                // Ставим ребёнка в нужную позицию
                ProcessChild(i, children[i]);

                // После проверки отмечаем виджет как обработанный 
                // (нужно, чтобы корректно переопределить размеры родителя)
                if (UpdateWidgetTransforms)
                {
                    var widget = children[i].GetComponent<UIWidget>();
                    if (widget != null)
                    {
                        widget.MarkAsChanged();
                    }
                }

                if (ExecuteOnChildrenChange)
                {
                    ListenChild(children[i]);
                }
            }
        }

        private void ProcessEndToStart(List<Transform> children)
        {
            // ProcessChild still receives each child's list index, so the first call gets index
            // Count - 1.
            for (var i = children.Count - 1; i >= 0; i--)
            {
                // Ставим ребёнка в нужную позицию
                ProcessChild(i, children[i]);

                // После проверки отмечаем виджет как обработанный 
                // (нужно, чтобы корректно переопределить размеры родителя)
                if (UpdateWidgetTransforms)
                {
                    var widget = children[i].GetComponent<UIWidget>();
                    if (widget != null)
                    {
                        widget.MarkAsChanged();
                    }
                }

                if (ExecuteOnChildrenChange)
                {
                    ListenChild(children[i]);
                }
            }
        }

        private void ListenChild(Transform child)
        {
            if (child == null || ChildrenOnChange.Contains(child))
            {
                return;
            }
            ChildrenOnChange.Add(child);
        }

        private void UnlistenChild(Transform child)
        {
            if (child == null || !ChildrenOnChange.Contains(child))
            {
                return;
            }
            ChildrenOnChange.Remove(child);
        }

        private void ClearChildrenListening()
        {
            while (ChildrenOnChange.Count > 0)
            {
                UnlistenChild(ChildrenOnChange[0]);
            }
        }

        #endregion

        /// <summary>
        /// Called once per Execute, before any ProcessChild, with the same list that AfterExecute
        /// later receives.
        /// </summary>
        protected abstract void BeforeExecute(List<Transform> children);
        protected abstract void ProcessChild(int index, Transform child);
        protected abstract void AfterExecute(List<Transform> children);
        protected abstract void OnChildChange();


        protected virtual void Awake()
        {

        }
    }
}
