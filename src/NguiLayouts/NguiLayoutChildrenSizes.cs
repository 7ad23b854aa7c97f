using UnityEngine;

namespace NguiLayouts
{
    /// <summary>
    /// Замер размеров всех детей для их последующего сравнения а также их ограничения
    /// </summary>
    /// 
    [System.Serializable]
    public class NguiLayoutChildrenSizes
    {
        [SerializeField]
        private int paddings;

        [SerializeField]
        private Vector2 size = Vector2.zero;

        public NguiLayoutChildrenSizes() {}

        /// <summary>
        /// The measured children sizes: running sums and maxima of all child widths and heights,
        /// plus padded totals.
        /// </summary>
        public NguiLayoutChildrenSizes(Transform[] children, int padds, bool considerInactive = true)
        {
            Set(children, padds, considerInactive);
        }

        /// <summary>
        /// Отношения размеров для минимального, максимального размера или лейаута
        /// </summary>
        public Vector2 SizeNoPaddings { get; private set; }
        public Vector2 SizeInnerPaddings { get; private set; }
        public Vector2 SizeAllPaddings { get; private set; }

        /// <summary>
        /// Суммарные размеры для детей в лейауте
        /// </summary>
        public Vector2 MaxSizeNoPaddings { get; private set; }
        public Vector2 MaxSizeWithPaddings { get; private set; }

        public void Set(Transform[] children, int padds, bool considerInactive = true)
        {
            paddings = padds;
            size.Set(0f, 0f);

            // Считаем размеры детей для последующей их обработки
            var maxSize = Vector2.zero;
            // Width is read from w and height from z of the helper's vector.
            foreach (var child in children)
            {
                // Если разрешено не показывать несуществующих детей
                if (!considerInactive && !child.IsActive())
                {
                    continue;
                }

                // Если разрешено устанавливать значения детей в зависимости 
                // от расширения их виджетов, то получаем виджет и его расширения
                var shiftAndSize = NguiLayoutHelpers.GetObjectShiftAndSize(child);

                // Cчитаем общие максимальные размеры для 
                // корректного расширения родителя
                size.x += shiftAndSize.w;
                if (shiftAndSize.w > maxSize.x)
                {
                    maxSize.x = shiftAndSize.w;
                }

                size.y += shiftAndSize.z;
                if (shiftAndSize.z > maxSize.y)
                {
                    maxSize.y = shiftAndSize.z;
                }
            }

            // Inner paddings fall between children, all paddings also cover both ends: 3 children
            // with padding 10 add 20 or 40.
            var paddsInnerCount = children.Length - 1;
            var paddsAllCount = children.Length + 1;

            SizeNoPaddings = new Vector2(size.x, size.y);
            // Fractions of the summed size are cut off before padding is added.
            SizeInnerPaddings = new Vector2((int)SizeNoPaddings.x + paddings * paddsInnerCount, (int)SizeNoPaddings.y + paddings * paddsInnerCount);
            SizeAllPaddings = new Vector2((int)SizeNoPaddings.x + paddings * paddsAllCount, (int)SizeNoPaddings.y + paddings * paddsAllCount);

            MaxSizeNoPaddings = maxSize;
            // The largest child plus one padding on each side.
            MaxSizeWithPaddings = new Vector2((int)MaxSizeNoPaddings.x + paddings * 2, (int)MaxSizeNoPaddings.y + paddings * 2);
        }
    }
}
