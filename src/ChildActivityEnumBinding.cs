/*
 * Shows a subset of objects chosen by a bound collection of 1-based indexes: each value v
 * activates objects[v - 1] and every other object is deactivated.
 */
using System.Collections.Generic;
using EZData;
using UnityEngine;

public class ChildActivityEnumBinding : NguiBindingWithCenterers
{
    #region Serialized Variables

    [SerializeField]
    private GameObject[] objects;
    #endregion

    #region Impelementation

    private Property<IEnumerable<int>> values;


    protected override void Bind()
    {
        var dataContext = GetContext(Path);
        if (dataContext == null)
        {
            // Binding stops here with values still null, so OnChange is neither subscribed nor
            // run.
            Debug.LogWarning("ChildActivityEnumBinding.Bind - context is null");
            return;
        }
        values = dataContext.FindProperty<IEnumerable<int>>(Path, this);
        if (values == null)
        {
            return;
        }
        values.OnChange += OnChange;
        OnChange();
    }
	
    protected override void Unbind()
    {
        if (values == null)
        {
            return;
        }
        values.OnChange -= OnChange;
        values = null;
    }

    protected override void OnChange()
    {
        // All entries start false, so a null or empty collection hides every object.
        var toShow = new bool[objects.Length];
        if (values != null && values.GetValue() != null)
        {
            foreach (var v in values.GetValue())
            {
                // Out-of-range values are ignored; with three objects, values {0, 2, 5} activate
                // only objects[1].
                if (v >= 1 && v <= toShow.Length)
                {
                    toShow[v - 1] = true;
                }
            }
        }
        for (var i = 0; i < toShow.Length; i++)
        {
            objects[i].SetActive(toShow[i]);
        }
        UpdateEnvironment();
    }
    #endregion
}
