/*
 * Binds a list of independent pairs, each reading a property of any type as a bool to set one
 * target's activity. Any property change re-applies every pair and then updates layouts.
 */
using System;
using System.Collections.Generic;
using EZData;
using UnityEngine;

[Serializable]
public class DataBindingPair
{
    public string BindingPath = string.Empty;
    public StaticBindingAbstract.UnknownTypeProperty Property = new StaticBindingAbstract.UnknownTypeProperty();
    public GameObject ActivityTarget;
    public bool Inverted;
        
    public void SetActivity()
    {
        // XOR applies the inversion: a true value with Inverted set gives false, and a false value
        // gives true.
        var isActive = Property.ToBool() ^ Inverted;
        ActivityTarget.SetActive(isActive);
    }
}

public class ChildrenActivityBoolsListBinding : DataBinder
{
    [SerializeField]
    private List<DataBindingPair> bindings = new List<DataBindingPair>();

    #region Impelementation

    protected override void Bind()
    {
        if (!CanBind())
        {
            return;
        }
        foreach (var t in bindings)
        {
            // Property is passed by ref so the finder can store its result in the pair; Binded is
            // set even if some paths are not found.
            StaticPropertyBinding.FindUnknownTypeProperty(gameObject, t.BindingPath, ref t.Property, OnChange, true);
        }
        Binded = true;
        OnChange();
    }

    protected override void Unbind()
    {
        if (Binded)
        {
            foreach (var t in bindings)
            {
                t.Property.Clear();
            }
            Binded = false;
        }
    }

    private void OnChange()
    {
        foreach (var t in bindings)
        {
            t.SetActivity();
        }
        UpdateLayouts();
    }
    #endregion
}
