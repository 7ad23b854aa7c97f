// Stand-in for UnityEngine's Sprite, U2D SpriteAtlas and Sprites.DataUtility: a texture region, nothing drawn (the engine can't be had here).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        [SerializeField]
        private Texture2D m_Texture;
        [SerializeField]
        private Rect m_Rect;
        [SerializeField]
        private Vector2 m_Pivot;
        [SerializeField]
        private float m_PixelsPerUnit = 100f;
        [SerializeField]
        private bool m_Packed;

        public Texture2D texture { get { return m_Texture; } }

        public Rect rect { get { return m_Rect; } }

        public Vector2 pivot { get { return m_Pivot; } }

        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }

        /// <summary>
        /// Always false here, as nothing sets it, while in Unity it is true for a sprite packed
        /// into an atlas.
        /// </summary>
        public bool packed { get { return m_Packed; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite
            {
                m_Texture = texture,
                m_Rect = rect,
                m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                m_PixelsPerUnit = pixelsPerUnit,
                name = string.Empty
            };
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        [SerializeField]
        private List<Sprite> m_Sprites = new List<Sprite>();

        public int spriteCount { get { return m_Sprites.Count; } }

        public Sprite GetSprite(string name)
        {
            // Returns the stored sprite itself here, while Unity returns a clone of the first
            // sprite with that name.
            return m_Sprites.Find(s => s != null && s.name == name);
        }
    }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            var texture = sprite.texture;
            if (texture == null || texture.width == 0 || texture.height == 0)
            {
                return new Vector4(0f, 0f, 1f, 1f);
            }
            var r = sprite.rect;
            return new Vector4(r.xMin / texture.width, r.yMin / texture.height, r.xMax / texture.width, r.yMax / texture.height);
        }
    }
}
