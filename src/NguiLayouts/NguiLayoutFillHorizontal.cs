using UnityEngine;
using System.Collections.Generic;

namespace NguiLayouts
{
    /// <summary>
    /// Вывод детей в возрастающем порядке горизонтально
    /// </summary>
    /// 
    public class NguiLayoutFillHorizontal : NguiLayout
    {
        [SerializeField]
        private int span = 10;

        private Vector3 childPosition = Vector3.zero;
        private float childrenYShift = 0;

        protected override void BeforeExecute(List<Transform> children)
        {
            // The span serves both as gap between children and as margin from the parent's edges.
            var paddingsBounds = LayoutBounds.CloneWidthPaddings(span);
            var positionFromPivot = paddingsBounds.ByPivot(Pivot);

            // !!!Устанавливаем позицию первого элемента
            childPosition.Set(positionFromPivot.x, positionFromPivot.y, 0);

            // Расчитываем размеры
            var childrenSizes = NguiLayoutHelpers.GetChildrenSizes(children.ToArray(), span, ConsiderInactive);

            // Корректируем позицию первого элемента
            if (Pivot == UIWidget.Pivot.Top || Pivot == UIWidget.Pivot.Center || Pivot == UIWidget.Pivot.Bottom)
            {
                // Centre pivots start half the row width left of the anchor, so a row 200 wide
                // starts at x - 100.
                childPosition.Set(
                    positionFromPivot.x - childrenSizes.SizeInnerPaddings.x / 2, positionFromPivot.y, 0);
            }
            else if (Pivot == UIWidget.Pivot.TopRight || Pivot == UIWidget.Pivot.Right || Pivot == UIWidget.Pivot.BottomRight)
            {
                // Right pivots start the full row width left, so the row ends at the right edge.
                childPosition.Set(
                    positionFromPivot.x - childrenSizes.SizeInnerPaddings.x, positionFromPivot.y, 0);
            }

            // Смещение детей по вертикали
            childrenYShift = 0;
            // Top rows hang children downward by half their height, bottom rows lift them; middle
            // rows stay centred.
            if (Pivot == UIWidget.Pivot.TopLeft || Pivot == UIWidget.Pivot.Top || Pivot == UIWidget.Pivot.TopRight)
            {
                childrenYShift = -.5f;
            }
            if (Pivot == UIWidget.Pivot.BottomLeft || Pivot == UIWidget.Pivot.Bottom || Pivot == UIWidget.Pivot.BottomRight)
            {
                childrenYShift = .5f;
            }
        }

        protected override void ProcessChild(int index, Transform child)
        {
            var shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);

            // Смещаем позицию ребёнка на половину ширины объекта
            // т.к. при обычной расстановке родитель не ставится в середину объекта, 
            // а это необходимо для корректного разделения детей
            var childPos = childPosition;

            // Смещаем позицию на половину ширины ребенка, вместо UIWidget.Pivot.Left
            // НЕ УЧИТЫВАЯ Y!!! т.к. по сути это обычная 2д система
            childPos.x += shiftAndSize.w / 2; 

            // Смещаем по Y 
            // на ту же самую величину, 
            // что в начале была рассчитана для позиции первого элемента UIWidget.Pivot.TopLeft
            // НЕ СМЕЩАЕМ если шаблон начинался с Left Center Right
            childPos.y += shiftAndSize.z * childrenYShift;

            // Смещаем позицию ТОЛЬКО ДЕТЕЙ так, чтобы они начинались ровно 
            // с левого верхнего угла родителя (без паддингов)
            childPos.x -= shiftAndSize.x;
            childPos.y -= shiftAndSize.y;

            // Ставим позицию ребенка
            child.localPosition = childPos;

            // Смещаем родителя на ширину ребёнка + его паддинги
            childPosition.x += (shiftAndSize.w + span);
        }

        protected override void AfterExecute(List<Transform> children)
        {
        }

        protected override void OnChildChange()
        {
            if (ExecuteOnChildrenChange)
            {
                Execute();
            }
        }
    }
}
