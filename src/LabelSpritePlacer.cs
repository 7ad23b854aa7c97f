/*
 * Puts a sprite where a marker symbol sits in the required UILabel's text. When a label change
 * contains symbol, every occurrence is replaced with widthInSpaces spaces and the sprite moves to
 * the first occurrence's character position plus offset.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LabelSpritePlacer : MonoBehaviour
{
    #region Serialized Variables
    [SerializeField]
    private UISprite sprite;

    [SerializeField]
    private Vector2 offset = Vector2.zero;

    [SerializeField]
    private int widthInSpaces = 5;
    #endregion
    #region Public Variables

    public string symbol;
    #endregion
    #region Private Variables

    private UILabel label;
    #endregion
    #region Unity Lifecycle

    private void Awake()
    {
        Init();
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Once the label is cached, repeat calls do nothing, so onChange is subscribed only once.
    /// </summary>
    public void Init()
    {
        if (label != null)
        {
            return;
        }
        label = GetComponent<UILabel>();
        label.onChange += OnChange;
    }

    public void OnChange()
    {
        if (label == null)
        {
            Init();
        }
        if (label == null || string.IsNullOrEmpty(label.text))
        {
            return;
        }
        // symbol must be non-null, since IndexOf throws on null.
        var n = label.text.IndexOf(symbol);
        if (n >= 0)
        {
            PlaceSprite(n);
        }
    }
    #endregion

    private void PlaceSprite(int n)
    {
        label.text = label.text.Replace(symbol, new string(' ', widthInSpaces));
        var invisibleChIndex = label.text.IndexOf(TypewriterEffect.INVISIBLE_TEXT_MARKER);
        // The sprite is placed only if no invisible-text marker comes before the symbol; a marker
        // at 3 and the symbol at 10 leave the sprite untouched.
        if (invisibleChIndex == -1 || invisibleChIndex > n)
        {
            var pos = label.GetCharacterPositionAtIndex(n, false);

            sprite.gameObject.SetActive(true);
            sprite.pivot = UIWidget.Pivot.BottomLeft;
            sprite.transform.localPosition = pos + (Vector3)offset;
        }
    }
}
