/*
 * Holds the brand and model labels for one required car entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrandModelEntry : MonoBehaviour
{
	public Text brandLabel;

	public Text modelLabel;
}
