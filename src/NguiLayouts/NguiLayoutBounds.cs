/*
 * Stores a rectangle's centre and size plus eight edge and corner points derived from them,
 * optionally moved inward by a padding. One Set overload derives the centre from a widget pivot,
 * putting the origin at that pivot; the other takes the centre directly. ByPivot returns the point
 * matching a pivot, and CloneWidthPaddings copies the rectangle with a new inset. NguiLayout
 * caches one instance and uses IsZero to tell whether it still needs filling.
 */
using UnityEngine;

namespace NguiLayouts
{
    [System.Serializable]
    public class NguiLayoutBounds
    {
        /// <summary>
        /// Only the centre and size are serialized. The eight edge points are filled in only by
        /// Set.
        /// </summary>
        [SerializeField]
        Vector2 center = Vector2.zero;

        [SerializeField]
        Vector2 size = Vector2.zero;

        // TOP/Top/Bottom values
        private Vector2 topLeft = Vector2.zero, top = Vector2.zero, topRight = Vector2.zero,
            left = Vector2.zero, right = Vector2.zero,
            bottomLeft = Vector2.zero, bottom = Vector2.zero, bottomRight = Vector2.zero;

        /// <summary>
        /// The centre is the offset from the pivot point to the middle of the rectangle: TopLeft
        /// with 200x100 gives (100, -50), and Center gives (0, 0).
        /// </summary>
        public void Set(UIWidget.Pivot pivot, float width, float height, float paddings = 0)
        {
            // Сместим пивот
            var halfWidth = width / 2;
            var halfHeight = height / 2;

            // Пивот указывает, на то где искать центр:
            switch (pivot)
            {
                case UIWidget.Pivot.TopLeft: 
                    center.Set(halfWidth, -halfHeight);
            break;
                case UIWidget.Pivot.Top: 
                    center.Set(0, -halfHeight);
            break;
                case UIWidget.Pivot.TopRight: 
                    center.Set(-halfWidth, -halfHeight);
            break;
                case UIWidget.Pivot.Left: 
                    center.Set(halfWidth, 0);
            break;
                case UIWidget.Pivot.Center: 
                    center.Set(0, 0);
            break;
                case UIWidget.Pivot.Right: 
                    center.Set(-halfWidth, 0);
            break;
                case UIWidget.Pivot.BottomLeft: 
                    center.Set(halfWidth, halfHeight);
            break;
                case UIWidget.Pivot.Bottom: 
                    center.Set(0, halfHeight);
            break;
                case UIWidget.Pivot.BottomRight: 
                    center.Set(-halfWidth, halfHeight);
            break;
            }

            // Size always holds the unpadded width and height.
            size.Set(width, height);

            // Padding moves each point inward, and edge midpoints move only along their own axis.
            // Width 200, height 100, centre (0, 0) and padding 10 give TopLeft (-90, 40), Top (0,
            // 40) and Left (-90, 0).
            topLeft.Set(center.x - halfWidth + paddings, center.y + halfHeight - paddings);
            top.Set(center.x, center.y + halfHeight - paddings);
            topRight.Set(center.x + halfWidth - paddings, center.y + halfHeight - paddings);

            left.Set(center.x - halfWidth + paddings, center.y);
            right.Set(center.x + halfWidth - paddings, center.y);

            bottomLeft.Set(center.x - halfWidth + paddings, center.y - halfHeight + paddings);
            bottom.Set(center.x, center.y - halfHeight + paddings);
            bottomRight.Set(center.x + halfWidth - paddings, center.y - halfHeight + paddings);
        }

        public void Set(float x, float y, float width, float height, float paddings = 0)
        {
            // Unlike the pivot overload, x and y are taken as the centre itself.
            center.Set(x, y);
            size.Set(width, height);

            var halfWidth = width / 2;
            var halfHeight = height / 2;

            // Same derivation as the pivot overload, so both produce identical points for the same
            // centre, size and padding.
            topLeft.Set(center.x - halfWidth + paddings, center.y + halfHeight - paddings);
            top.Set(center.x, center.y + halfHeight - paddings);
            topRight.Set(center.x + halfWidth - paddings, center.y + halfHeight - paddings);

            left.Set(center.x - halfWidth + paddings, center.y);
            right.Set(center.x + halfWidth - paddings, center.y);

            bottomLeft.Set(center.x - halfWidth + paddings, center.y - halfHeight + paddings);
            bottom.Set(center.x, center.y - halfHeight + paddings);
            bottomRight.Set(center.x + halfWidth - paddings, center.y - halfHeight + paddings);
        }


        #region Properties

        public Vector2 Size { get { return size; } }
        public float Width { get { return Size.x; } }
        public float Height { get { return Size.y; } }

        public Vector2 TopLeft { get { return topLeft; } }
        public Vector2 Top { get { return top; } }
        public Vector2 TopRight { get { return topRight; } }

        public Vector2 Left { get { return left; } }
        public Vector2 Center { get { return center; } }
        public Vector2 Right { get { return right; } }

        public Vector2 BottomLeft { get { return bottomLeft; } }
        public Vector2 Bottom { get { return bottom; } }
        public Vector2 BottomRight { get { return bottomRight; } }

        #endregion

        /// <summary>
        /// True only when both the centre and the size are zero, so a zero-size rectangle at the
        /// origin counts as not yet set.
        /// </summary>
        public bool IsZero()
        {
            return center.IsZero() && size.IsZero();
        }

        /// <summary>
        /// Rebuilds from the centre and the unpadded size, so the new padding replaces any earlier
        /// inset rather than adding to it.
        /// </summary>
        public NguiLayoutBounds CloneWidthPaddings(float paddings)
        {
            var cl = new NguiLayoutBounds();
            cl.Set(center.x, center.y, size.x, size.y, paddings);
            return cl;
        }

        /// <summary>
        /// Any pivot not matched here, including Center, returns Center.
        /// </summary>
        public Vector2 ByPivot(UIWidget.Pivot pivot)
        {
            if (pivot == UIWidget.Pivot.TopLeft)
            {
                return TopLeft;
            }
            else if (pivot == UIWidget.Pivot.Top)
            {
                return Top;
            }
            else if (pivot == UIWidget.Pivot.TopRight)
            {
                return TopRight;
            }
            else if (pivot == UIWidget.Pivot.Left)
            {
                return Left;
            }
            else if (pivot == UIWidget.Pivot.Right)
            {
                return Right;
            }
            else if (pivot == UIWidget.Pivot.BottomLeft)
            {
                return BottomLeft;
            }
            else if (pivot == UIWidget.Pivot.Bottom)
            {
                return Bottom;
            }
            else if (pivot == UIWidget.Pivot.BottomRight)
            {
                return BottomRight;
            }
            else
            {
                return Center;
            }
        }

        /// <summary>
        /// Lists the centre and size, then each edge point on its own line, for logging.
        /// </summary>
        public override string ToString()
        {
            return "NguiLayoutBounds(" +
                " Center = " + Center +
                ", Size = " + Size + "):" +
                "\n    TopLeft: " + TopLeft +
                "\n    Top: " + Top +
                "\n    TopRight: " + TopRight +
                "\n    Left: " + Left +
                "\n    Right: " + Right +
                "\n    BottomLeft: " + BottomLeft +
                "\n    Bottom: " + Bottom +
                "\n    BottomRight: " + BottomRight +
                "\n";
        }
    }

}
