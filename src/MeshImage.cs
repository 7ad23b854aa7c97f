/*
 * Draws a readable mesh as a UI Graphic: a hidden working copy of the mesh has its vertices
 * stretched to the RectTransform size, its UVs mapped into the sprite's region and its vertex
 * colors set to the graphic color, then goes to the CanvasRenderer. Each part is rebuilt only when
 * the source mesh, size, sprite settings or color differ from the values stored on the previous
 * pass.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Mesh Image", 12)]
public class MeshImage : MaskableGraphic
{
	[SerializeField]
	private Sprite sprite;
	[SerializeField]
	private Rect spriteRect = new Rect(0, 0, 1, 1);
	[SerializeField, Tooltip("Texture repeat works only for non atlas sprites with Repeat set in import settings")]
	private TextureWrapMode wrapMode = TextureWrapMode.Clamp;
	[SerializeField]
	private Mesh mesh;

	private Mesh tmpMesh;
	private int lastMeshHash;

	public override Texture mainTexture
	{
		get
		{
			// Without a sprite, the material's texture is used if it has one, else the built-in
			// white texture.
			if (sprite == null)
			{
				if (material != null && material.mainTexture != null)
				{
					return material.mainTexture;
				}
				return s_WhiteTexture;
			}

			return sprite.texture;
		}
	}

	/// <summary>
	/// A new sprite marks everything dirty since the texture may change, while SpriteRect only
	/// affects UVs and so marks just the vertices dirty.
	/// </summary>
	public Sprite Sprite { get { return sprite; } set { if (sprite == value) return; sprite = value; SetAllDirty(); } }
	public Rect SpriteRect { get { return spriteRect; } set { if (spriteRect == value) return; spriteRect = value; SetVerticesDirty(); } }

	protected override void Awake()
	{
		base.Awake();
	}

	private bool CreateTmpMesh()
	{
		if (tmpMesh == null)
		{
			tmpMesh = new Mesh();
			tmpMesh.name = "MeshImage-" + name;
			// HideAndDontSave keeps the working mesh out of the hierarchy and out of saved scenes.
			tmpMesh.hideFlags = HideFlags.HideAndDontSave;
		}

		// A changed hash of the source mesh triggers a full copy; returning true makes
		// UpdateGeometry redo vertices, UVs and colors.
		if (mesh.GetHashCode() != lastMeshHash)
		{
			tmpMesh.Clear();
			tmpMesh.vertices = mesh.vertices;
			tmpMesh.normals = mesh.normals;
			tmpMesh.triangles = mesh.triangles;
			tmpMesh.tangents = mesh.tangents;
			tmpMesh.colors32 = mesh.colors32;
			tmpMesh.bounds = mesh.bounds;
			lastMeshHash = mesh.GetHashCode();

			cachedColors = tmpMesh.colors32;

			// Source UVs are read only while cachedUV is still null, and updateUV is sized to
			// match them.
			if (cachedUV == null)
			{
				cachedUV = mesh.uv;
				updateUV = new Vector2[cachedUV.Length];
			}

			return true;
		}
		return false;
	}

	#region Needed for UpdateUV and UpdateVertices
	private Vector2[] cachedUV, updateUV;
	private Color32[] cachedColors;
	#endregion

	#region Comparsion fields
	private Rect lastSpriteRect;
	private Sprite lastSprite;
	private TextureWrapMode lastWrapMode;
	private Vector2 lastSizeDelta;
	private Color32 lastColor;
	#endregion

	protected override void UpdateGeometry()
	{
		if (mesh == null)
			return;

		if (!mesh.isReadable)
		{
			Debug.LogWarning("Mesh must be readable: " + mesh, gameObject);
			return;
		}

		var meshUpdated = CreateTmpMesh();

		if (meshUpdated || rectTransform.sizeDelta != lastSizeDelta)
		{
			var meshVertices = mesh.vertices;
			// Vertices are treated as fractions of the rect size: (0.5, -0.5) with size 200 by 100
			// becomes (100, -50); z is dropped.
			for (int i = 0; i < mesh.vertexCount; i++)
			{
				meshVertices[i] = new Vector2(
					meshVertices[i].x * rectTransform.sizeDelta.x,
					meshVertices[i].y * rectTransform.sizeDelta.y);
			}
			tmpMesh.vertices = meshVertices;
			lastSizeDelta = rectTransform.sizeDelta;
		}

		if (meshUpdated || lastSpriteRect != spriteRect || lastSprite != sprite || lastWrapMode != wrapMode)
		{
			var outer = sprite != null ? UnityEngine.Sprites.DataUtility.GetOuterUV(sprite) : Vector4.zero;
			for (int i = 0; i < mesh.vertexCount; i++)
			{
				// UVs pass through spriteRect and then the sprite's outer UV range: u 0.5 with
				// spriteRect x 0.5 and width 0.5 gives 0.75, and with outer x from 0.2 to 0.6
				// becomes 0.75 * 0.4 + 0.2 = 0.5.
				var uv = new Vector2(cachedUV[i].x * spriteRect.width + spriteRect.x, cachedUV[i].y * spriteRect.height + spriteRect.y);
				uv = new Vector2(uv.x * (outer.z - outer.x) + outer.x, uv.y * (outer.w - outer.y) + outer.y);
				// Clamping keeps UVs inside the sprite's own area so neighbouring atlas content is
				// not sampled.
				if (wrapMode == TextureWrapMode.Clamp)
				{
					uv = new Vector2(Mathf.Min(Mathf.Max(uv.x, outer.x), outer.z), Mathf.Min(Mathf.Max(uv.y, outer.y), outer.w));
				}
				updateUV[i] = uv;
			}
			tmpMesh.uv = updateUV;
			lastSpriteRect = spriteRect;
			lastSprite = sprite;
			lastWrapMode = wrapMode;
		}

		if (meshUpdated || lastColor != color)
		{
			// The color buffer is replaced only when it is shorter than the vertex count, then
			// every entry gets the graphic's color.
			if (cachedColors.Length < mesh.vertexCount)
			{
				cachedColors = new Color32[mesh.vertexCount];
			}

			for (int i = 0; i < mesh.vertexCount; i++)
			{
				cachedColors[i] = color;
			}
			tmpMesh.colors32 = cachedColors;
			lastColor = color;
		}
		canvasRenderer.SetMesh(tmpMesh);
	}
}
