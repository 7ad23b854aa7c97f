/*
 * Turns a click on one of the page buttons into its index in pagesButtons and snaps the SnapList
 * to the page at that same index.
 */
using UnityEngine;

public class ControlsHelpPage : MonoBehaviour
{
    [SerializeField] private GameObject[] pagesButtons;
    [SerializeField] private SnapList list;

    /// <summary>
    /// Clicks from objects not in pagesButtons are ignored, and the first matching index wins.
    /// </summary>
    public void OnSelected(GameObject button)
    {
        for (var i = 0; i < pagesButtons.Length; i++)
        {
            if (button == pagesButtons[i])
            {
                SelectPage(i);
                return;
            }
        }
    }

    private void SelectPage(int index)
    {
        list.SnapCenter(index, SnapList.SelectType.RunAnimation);
        list.Align(false);
    }
}
