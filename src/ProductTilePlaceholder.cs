/*
 * Marks a slot in a layout where a tile will be loaded. DisablePlaceholder hides the slot and
 * returns its parent for the new tile. SetUpLayout moves the tile to the placeholder's sibling
 * index and copies its LayoutElement min and preferred sizes, adding a LayoutElement to the tile
 * when it has none.
 */
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class ProductTilePlaceholder : MonoBehaviour
{
  public Transform DisablePlaceholder()
  {
    gameObject.SetActive(false);
    return transform.parent;
  }

  public void SetUpLayout(Transform item)
  {
    item.SetSiblingIndex(transform.GetSiblingIndex());
    LayoutElement layout = GetComponent<LayoutElement>();
    if (layout != null)
    {
      LayoutElement itemLayout = item.GetComponent<LayoutElement>();
      if (itemLayout == null)
        itemLayout = item.gameObject.AddComponent<LayoutElement>();

      itemLayout.preferredHeight = layout.preferredHeight;
      itemLayout.minHeight = layout.minHeight;
      itemLayout.preferredWidth = layout.preferredWidth;
      itemLayout.minWidth = layout.minWidth;
    }
  }
}
