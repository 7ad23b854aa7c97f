using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reveals a Text one character at a time. The part not yet shown stays in the text wrapped in a
/// transparent colour, so the layout does not move while the text appears; rich text tags are kept
/// whole and the transparent span is closed before each tag and reopened after it.
/// </summary>
[RequireComponent(typeof(Text))]
public class Typewriter : MonoBehaviour
{
    private const string TransparentOpen = "<color=#0000>";
    private const string TransparentClose = "</color>";

    [SerializeField] private float charsPerSecond = 10f;

    private string fullText = string.Empty;
    private float playStartTime;
    private bool playing;

    public float CharsPerSecond
    {
        get { return charsPerSecond; }
        set { charsPerSecond = value; }
    }

    public Text Text
    {
        get { return GetComponent<Text>(); }
    }

    public static string WrapTransparent(string text)
    {
        return TransparentOpen + text + TransparentClose;
    }

    public void Init(string text)
    {
        fullText = text ?? string.Empty;
        playing = false;
        Text.text = Reveal(fullText, 0);
    }

    /// <summary>
    /// The first character shows at once, then one more every 1 / CharsPerSecond seconds.
    /// </summary>
    public void Play()
    {
        playStartTime = Time.time;
        playing = true;
        Text.text = Reveal(fullText, 1);
    }

    private void Update()
    {
        if (!playing)
        {
            return;
        }
        var shown = 1 + Mathf.FloorToInt((Time.time - playStartTime) * charsPerSecond);
        Text.text = Reveal(fullText, shown);
        if (shown >= VisibleLength(fullText))
        {
            playing = false;
        }
    }

    private static int VisibleLength(string text)
    {
        var length = 0;
        for (var i = 0; i < text.Length; i++)
        {
            if (text[i] == '<' && text.IndexOf('>', i) > i)
            {
                i = text.IndexOf('>', i);
                continue;
            }
            length++;
        }
        return length;
    }

    /// <summary>
    /// For example "&lt;b&gt;b&lt;/b&gt;outside" with one character shown gives
    /// "&lt;b&gt;b&lt;color=#0000&gt;&lt;/color&gt;&lt;/b&gt;&lt;color=#0000&gt;outside&lt;/color&gt;".
    /// </summary>
    private static string Reveal(string text, int shown)
    {
        if (shown >= VisibleLength(text))
        {
            return text;
        }
        var result = new StringBuilder();
        var count = 0;
        var hidden = shown <= 0;
        if (hidden)
        {
            result.Append(TransparentOpen);
        }
        for (var i = 0; i < text.Length; i++)
        {
            var tagEnd = text[i] == '<' ? text.IndexOf('>', i) : -1;
            if (tagEnd > i)
            {
                if (hidden)
                {
                    result.Append(TransparentClose).Append(text, i, tagEnd - i + 1).Append(TransparentOpen);
                }
                else
                {
                    result.Append(text, i, tagEnd - i + 1);
                }
                i = tagEnd;
                continue;
            }
            result.Append(text[i]);
            count++;
            if (!hidden && count == shown)
            {
                hidden = true;
                result.Append(TransparentOpen);
            }
        }
        result.Append(TransparentClose);
        return result.ToString();
    }
}
