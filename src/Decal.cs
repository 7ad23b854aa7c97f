/*
 * Holds a decal's type, asset name, bitmap and size, and turns a scale into a clamped field step.
 */
using UnityEngine;

public class Decal
{
	public DecalType decalType;
	public string assetName;

	public Texture2D bitmap;
	public int width = 128, height = 128;

	public enum DecalType
	{
		Unknown,
		Image,
		Shape
	}

	private const float log10Min = -3;
	private const float log10Max = 1;
	private const float fieldGammaCoeff = 0.2f;

	public float getFieldDelta(float scale)
	{
		// Lerp gives -2.2, so the base step is 10^-2.2 ≈ 0.0063. A scale of 1 yields about 0.0063,
		// a scale of 0.01 yields 0.63, which is clamped to 0.5, and a negative scale is clamped to
		// 0.
		var result = Mathf.Lerp(log10Min, log10Max, fieldGammaCoeff);

		result = Mathf.Pow(10, result);
		result = Mathf.Clamp(result / scale, 0, 0.5f);

		return result;
	}
}
