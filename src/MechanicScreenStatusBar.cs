/*
 * Shows a path as a row of Text entries cloned from a template child that stays hidden, with
 * earlier parts italic and the last part bold.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(HorizontalLayoutGroup))]
public class MechanicScreenStatusBar : MonoBehaviour
{
    [SerializeField]
    private Text textPrefab;

    private Text[] entries;

    void Awake()
    {
        textPrefab.gameObject.SetActive(false);
    }

    /// <summary>
    /// Destroys every child except the template, then adds maxEntriesNum hidden clones.
    /// </summary>
    public void Init(int maxEntriesNum)
    {
        foreach (Transform t in transform)
        {
            if (t != textPrefab.transform)
                Destroy(t.gameObject);
        }

        entries = new Text[maxEntriesNum];
        for (int i = 0; i < maxEntriesNum; i++)
        {
            Text t = Instantiate(textPrefab);
            t.rectTransform.SetParent(transform, false);
            entries[i] = t;

            t.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Grows only when there are too few entries; ("A","B","C") gives "A /" and "B /" in italic and
    /// "C" in bold, with extra entries hidden. At least one string is needed, since an empty path
    /// indexes entries at -1.
    /// </summary>
    public void Refresh(params string[] path)
    {
        if (entries == null || entries.Length < path.Length)
            Init(path.Length);

        for (int i = path.Length; i < entries.Length; i++)
            entries[i].gameObject.SetActive(false);

        for (int i = 0; i < path.Length - 1; i++)
        {
            entries[i].text = path[i] + " /";
            entries[i].gameObject.SetActive(true);
            entries[i].fontStyle = FontStyle.Italic;
        }
        int last = path.Length-1;
        entries[last].text = path[last];
        entries[last].gameObject.SetActive(true);
        entries[last].fontStyle = FontStyle.Bold;
    }
}
