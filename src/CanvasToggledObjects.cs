using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Objects that follow the toggle on this object: the "on" objects show while it is on, the "off"
/// objects while it is off.
/// </summary>
[RequireComponent(typeof(Toggle))]
public class CanvasToggledObjects : MonoBehaviour
{
    [SerializeField]
    private GameObject[] onObjects = new GameObject[0];

    [SerializeField]
    private GameObject[] offObjects = new GameObject[0];

    private void Awake()
    {
        var toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(UpdateObjects);
        UpdateObjects(toggle.isOn);
    }

    public void UpdateObjects(bool isOn)
    {
        foreach (var go in onObjects)
        {
            go.SetActive(isOn);
        }
        foreach (var go in offObjects)
        {
            go.SetActive(!isOn);
        }
    }
}
