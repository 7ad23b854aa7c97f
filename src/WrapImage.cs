using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an image where its key stands in the Text on the same object, also inside a transparent
/// span; an image whose key is not in the text is hidden.
/// </summary>
[RequireComponent(typeof(Text))]
public class WrapImage : MonoBehaviour
{
    [Serializable]
    public class Entry
    {
        public string key;
        public Image target;
        public float additionalScale = 1f;
    }

    [SerializeField] private List<Entry> keys = new List<Entry>();

    public List<Entry> Keys
    {
        get { return keys; }
    }

    private void LateUpdate()
    {
        var text = GetComponent<Text>().text;
        foreach (var entry in keys)
        {
            if (entry.target == null)
            {
                continue;
            }
            var placed = !string.IsNullOrEmpty(entry.key) && text.Contains(entry.key);
            entry.target.gameObject.SetActive(placed);
            if (placed)
            {
                entry.target.rectTransform.localScale = Vector3.one * entry.additionalScale;
            }
        }
    }
}
