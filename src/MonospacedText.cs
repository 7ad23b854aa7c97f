/*
 * Rewrites a Text component's generated mesh so characters sit at fixed advances: each six-vertex
 * character quad is shifted so a reference vertex lands on a running x position. Digits, or every
 * character when applyOnlyToDigits is off, advance by charWidth, punctuation by punctuationWidth,
 * and the rest by their own glyph width. Right-aligned text is laid out backwards from the rect's
 * right edge.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class MonospacedText : BaseMeshEffect
{
	private Text text;
	[SerializeField]
	private float charWidth = 20;
	[SerializeField]
	private float punctuationWidth = 10;
	[SerializeField]
	private bool applyOnlyToDigits = true;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
		{
			return;
		}

		vh.GetUIVertexStream(tempVertices);
		if (tempVertices.IsEmpty())
			return;

		if (text == null)
		{
			text = GetComponent<Text>();
		}


		var reversed = text.alignment == TextAnchor.LowerRight || text.alignment == TextAnchor.MiddleRight ||
			text.alignment == TextAnchor.UpperRight;
		var centered = text.alignment == TextAnchor.LowerCenter || text.alignment == TextAnchor.MiddleCenter ||
			text.alignment == TextAnchor.UpperCenter;

		var i = reversed ? tempVertices.Count - 6 : 0;
		var stopCond = reversed ? 0 : tempVertices.Count - 6;
		var increment = reversed ? -1 : 1;
		// Walking backwards, the quad's second vertex is the one placed on charX instead of the
		// first.
		var charOffset = reversed ? 1 : 0;
		// Centered text starts left of zero by half the width of all characters at charWidth, e.g.
		// 4 characters of 20 start at -40.
		var charX = reversed
			? text.rectTransform.rect.max.x
			: centered ? -charWidth * text.text.Length / 2f : text.rectTransform.rect.min.x;
		var chars = VisibleCharacters(text, tempVertices.Count / 6);
		for (; (i <= stopCond && !reversed) || (i >= stopCond && reversed); i += increment * 6)
		{
			var charPos = tempVertices[i + charOffset];
			for (int j = 0; j < 6; j++)
			{
				UIVertex vertex = tempVertices[i + j];
				var pos = vertex.position;
				pos.x += charX - charPos.position.x;
				vertex.position = pos;
				tempVertices[i + j] = vertex;
			}
			// Quad index i/6 is used as the index into the characters that produced a quad.
			var c = i / 6 < chars.Length ? chars[i / 6] : ' ';
			// Punctuation is tested first, so it keeps punctuationWidth even when every other
			// character is monospaced.
			if (char.IsPunctuation(c))
			{
				charX += increment * punctuationWidth;
			}
			else if (char.IsDigit(c) || !applyOnlyToDigits)
			{
				charX += increment * charWidth;
			}
			else
			{
				// Other characters keep their natural advance, the distance between the quad's
				// first two vertices.
				charX += increment * (tempVertices[i + 1].position.x - tempVertices[i].position.x);

			}
		}
		vh.Clear();
		vh.AddUIVertexTriangleStream(tempVertices);
	}

	private static string VisibleCharacters(Text text, int quadCount)
	{
		var source = text.text;
		// When quad and character counts differ, rich text tags and whitespace or control
		// characters are stripped so the remaining characters line up with quads.
		if (quadCount == source.Length)
			return source;
		if (text.supportRichText)
			source = Regex.Replace(source, "</?(b|i|size|color|material)(=[^>]*)?>", "");
		var builder = new System.Text.StringBuilder(source.Length);
		foreach (var ch in source)
		{
			if (!char.IsWhiteSpace(ch) && !char.IsControl(ch))
				builder.Append(ch);
		}
		return builder.ToString();
	}

	/// <summary>
	/// One list shared by all instances; GetUIVertexStream refills it on each call.
	/// </summary>
	private readonly static System.Collections.Generic.List<UIVertex> tempVertices = new System.Collections.Generic.List<UIVertex>();
}
