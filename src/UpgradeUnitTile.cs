/*
 * Selectable tile for one upgrade unit. It exposes its Toggle and its own Image as background,
 * both looked up lazily on first access, and a write-only setter for the inner image's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

using EVTELIX.Network.Thrift.Model;

/// <summary>
/// The required Toggle ensures the lazy lookup below finds one.
/// </summary>
[RequireComponent(typeof(Toggle))]
public class UpgradeUnitTile : MonoBehaviour
{
    [SerializeField] UpgradeUnit unit;

    [SerializeField] Image image;

    Toggle t;
    Image back;

    public UpgradeUnit Unit { get { return unit; } }

    public Sprite Image { set { image.sprite = value; } }

    public Toggle Toggle
    {
        get
        {
            if (t == null)
            {
                t = GetComponent<Toggle>();
            }
            return t;
        }
    }

    public Image Background
    {
        get
        {
            if (back == null)
            {
                back = GetComponent<Image>();
            }
            return back;
        }
    }
}
