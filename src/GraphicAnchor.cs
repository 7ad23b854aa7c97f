/*
 * Keeps a separate Graphic aligned with this RectTransform every LateUpdate, copying position,
 * rotation, size and an effective world scale, and optionally pushing a stored color onto it.
 * Enabling and disabling this component shows and hides that Graphic.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent(typeof(RectTransform))]
public class GraphicAnchor : MonoBehaviour
{
	[SerializeField]
	private Graphic graphic;
	private RectTransform rectTransform;
	private Graphic lastGraphic;


	public void SyncActive()
	{
		if (graphic != null)
			graphic.gameObject.SetActive(gameObject.activeInHierarchy);
	}

	[SerializeField] private bool applyColor = true;
	[SerializeField] private Color color = Color.white;

	private void OnEnable()
	{
		rectTransform = transform as RectTransform;
		if (graphic != null)
		{

			color = graphic.color;
			graphic.gameObject.SetActive(true);

		}
	}

	private void OnDisable()
	{
		if (graphic != null)
			graphic.gameObject.SetActive(false);

	}

	private void LateUpdate()
	{
		if (graphic != null)
		{
			graphic.rectTransform.position = rectTransform.position;
			graphic.rectTransform.rotation = rectTransform.rotation;
			graphic.rectTransform.sizeDelta = rectTransform.sizeDelta;
			var localScale = transform.lossyScale;
			var parentScale = graphic.transform.parent.lossyScale;
			// Dividing by the parent's lossy scale gives the Graphic the same world scale, e.g.
			// anchor 2 under a parent of 0.5 gives localScale 4.
			graphic.transform.localScale = new Vector3(localScale.x / parentScale.x, localScale.y / parentScale.y,
				localScale.z / parentScale.z);

			if (applyColor)
			{
				// When the Graphic reference has just changed, its own color is adopted instead of
				// being overwritten; later frames apply the stored color.
				if (graphic != lastGraphic)
				{
					color = graphic.color;
				}
				else
				{
					graphic.color = color;
				}

			}
		}
		lastGraphic = graphic;
	}

}
