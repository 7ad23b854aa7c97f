using UnityEngine;

/// <summary>
/// Reveals its label's text a few characters at a time. The text not yet revealed stays in the
/// label behind the marker, so the layout does not move while the text appears.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
    // NGUI's alpha code: the text after it is drawn fully transparent.
    public const string INVISIBLE_TEXT_MARKER = "[00]";

    [SerializeField]
    private float charsPerSecond = 20f;

    private UILabel label;
    private string fullText;
    private float revealed;

    private void OnEnable()
    {
        label = GetComponent<UILabel>();
        fullText = label.text;
        revealed = 0f;
        Show(0);
    }

    private void Update()
    {
        if (fullText == null)
        {
            return;
        }
        revealed += charsPerSecond * Time.deltaTime;
        var count = Mathf.Min(Mathf.FloorToInt(revealed), fullText.Length);
        Show(count);
        // Once the whole text shows, the marker is gone and the label keeps the text as it was.
        if (count == fullText.Length)
        {
            fullText = null;
        }
    }

    private void Show(int count)
    {
        label.text = count < fullText.Length
            ? fullText.Substring(0, count) + INVISIBLE_TEXT_MARKER + fullText.Substring(count)
            : fullText;
    }
}
