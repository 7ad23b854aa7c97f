using UnityEngine;
using System.Collections.Generic;

namespace NguiLayouts
{
    /// <summary>
    /// Вывод детей в возрастающем порядке
    /// </summary>
    /// 
    public class NguiLayoutFillVertical : NguiLayout
    {
        [SerializeField]
        private int span = 10;

        private Vector3 childPosition = Vector3.zero;
        private float childrenXShift = 0;

        /// <summary>
        /// Устанавливает спан - расстояние между элемента и бысто перерисовывает список
        /// </summary>
        /// <param name="value">Желаемое значение спана</param>
        public void SetSpan(int value)
        {
            span = value;
            ForceExecute();
        }

        protected override void BeforeExecute(List<Transform> children)
        {
            var paddingsBounds = LayoutBounds.CloneWidthPaddings(span);
            var positionFromPivot = paddingsBounds.ByPivot(Pivot);

            // !!!Устанавливаем позицию первого элемента
            childPosition.Set(positionFromPivot.x, positionFromPivot.y, 0);

            // Расчитываем размеры
            var childrenSizes = NguiLayoutHelpers.GetChildrenSizes(children.ToArray(), span, ConsiderInactive);

            // Корректируем позицию первого элемента
            if (Pivot == UIWidget.Pivot.Left || Pivot == UIWidget.Pivot.Center || Pivot == UIWidget.Pivot.Right)
            {
                // Centre pivots start half the column height above the anchor, so a column 200
                // high starts at y + 100.
                childPosition.Set(
                    positionFromPivot.x, positionFromPivot.y + childrenSizes.SizeInnerPaddings.y / 2, 0);
            }
            else if (Pivot == UIWidget.Pivot.BottomLeft || Pivot == UIWidget.Pivot.Bottom || Pivot == UIWidget.Pivot.BottomRight)
            {
                // Bottom pivots start the full column height above, so the column ends at the
                // bottom edge.
                childPosition.Set(
                    positionFromPivot.x, positionFromPivot.y + childrenSizes.SizeInnerPaddings.y, 0);
            }

            // Смещение детей по горизонтали
            childrenXShift = 0;
            // Left columns shift children right by half their width, right columns left; middle
            // columns stay centred.
            if (Pivot == UIWidget.Pivot.TopLeft || Pivot == UIWidget.Pivot.Left || Pivot == UIWidget.Pivot.BottomLeft)
            {
                childrenXShift = .5f;
            }
            if (Pivot == UIWidget.Pivot.TopRight || Pivot == UIWidget.Pivot.Right || Pivot == UIWidget.Pivot.BottomRight)
            {
                childrenXShift = -.5f;
            }
        }

        protected override void ProcessChild(int index, Transform child)
        {
            var shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);

            // Смещаем позицию ребёнка на половину высоты объекта
            // т.к. при обычной расстановке родитель не ставится в середину объекта, 
            // а это необходимо для корректного разделения детей
            var childPos = childPosition;

            // Смещаем на половину высоты ребёнка, вместо UIWidget.Pivot.Left
            // НЕ УЧИТЫВАЯ X!!! т.к. по сути это обычная 2д система
            childPos.y -= shiftAndSize.z / 2; 

            // Смещаем по X 
            childPos.x += shiftAndSize.w * childrenXShift;

            // Смещаем позицию ТОЛЬКО ДЕТЕЙ так, чтобы они начинались ровно 
            // с левого верхнего угла родителя (без паддингов)
            childPos.x -= shiftAndSize.x;
            childPos.y -= shiftAndSize.y;

            // Ставим позицию ребенка
            child.localPosition = childPos;

            // Смещаем родителя на ширину ребёнка + его паддинги
            childPosition.y -= (shiftAndSize.z + span);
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
