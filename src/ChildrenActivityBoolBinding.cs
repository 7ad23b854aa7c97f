/*
 * Drives two object groups from one bound bool: targetsTrue are active when the value, after
 * optional inversion, is true, and targetsFalse when it is false. Activity changes are applied at
 * once. Refreshing the bindings under the targets and forcing child, self and parent layouts is
 * deferred to the next OnUpdate through the needUpdate flag. Before binding, both groups are
 * switched off.
 */
using System.Collections.Generic;
using EZData;
using UnityEngine;

public class ChildrenActivityBoolBinding : DataBinder
{
    [SerializeField]
    protected bool UpdateChildrenLayouts;
    [SerializeField]
    protected bool UpdateSelfLayout = true;
    [SerializeField]
    protected bool UpdateParentLayout;

    [SerializeField]
    private GameObject[] targetsTrue = new GameObject[0];
    [SerializeField]
    private GameObject[] targetsFalse = new GameObject[0];
    [SerializeField]
    private bool inverted;
    [SerializeField]
    private bool updateTargetsBindings;
    [SerializeField]
    private bool updateTargetsBindingsRecoursively = true;
    
    #region Impelementation

    public string Path;
    private Property<bool> property;
    /// <summary>
    /// Set by every Apply and cleared only after OnUpdate has done its refreshes, so several
    /// changes within one frame cost one refresh.
    /// </summary>
    private bool needUpdate = false;

    /// <summary>
    /// Runs Apply with no value, so both groups start switched off until a property is bound.
    /// </summary>
    protected override void OnAwake() 
    {
        Apply();
    }

    protected override void Bind()
    {
        if (!CanBind())
        {
            return;
        }
        property = StaticPropertyBinding.FindProperty<bool>(gameObject, Path, true);
        if (property != null)
        {
            property.OnChange += OnChange;
            // Binded is set only when the property is found; otherwise the component stays unbound
            // and the targets keep their state.
            Binded = true;
            OnChange();
        }
    }

    protected override void Unbind()
    {
        if (Binded)
        {
            if (property != null)
            {
                property.OnChange -= OnChange;
            }
            property = null;
            Binded = false;
        }
    }

    private void OnChange()
    {
        if (!Binded)
        {
            Apply();
        }
        else
        {
            Apply(inverted ? !property.Value : property.Value);
        }
    }
    
    /// <summary>
    /// A null value means no data: both groups are turned off rather than one of them turned on.
    /// </summary>
    private void Apply(bool? value = null)
    {
        needUpdate = true;
        // needUpdate is already raised, so an inactive component still refreshes once it is active
        // again, but target activity is left unchanged here.
        if (this.IsNullOrInactive())
        {
            return;
        }
        foreach (var t in targetsTrue)
        {
            if (t != null)
            {
                t.SetActive(value != null && value.Value);
            }
        }
        foreach (var t in targetsFalse)
        {
            if (t != null)
            {
                t.SetActive(value != null && !value.Value);
            }
        }
    }

    /// <summary>
    /// Target bindings are refreshed before layouts are forced, so the layouts work on the updated
    /// content.
    /// </summary>
    protected override void OnUpdate(float deltaTime)
    {
        if (this.IsNullOrInactive() || !needUpdate)
        {
            return;
        }
        if (targetsTrue != null && updateTargetsBindings)
        {
            UpdateBindings(targetsTrue);
        }
        if (targetsFalse != null && updateTargetsBindings)
        {
            UpdateBindings(targetsFalse);
        }
        if (UpdateChildrenLayouts && AllChildrenLayouts != null)
        {
            for (int i = 0; i < AllChildrenLayouts.Length; i++)
            {
                AllChildrenLayouts[i].ForceExecute();
            }
        }
        if (UpdateSelfLayout && SelfLayout != null)
        {
            SelfLayout.ForceExecute();
        }
        if (UpdateParentLayout && ParentLayout != null)
        {
            ParentLayout.ForceExecute();
        }
        needUpdate = false;
    }

    private void UpdateBindings(IEnumerable<GameObject> targets)
    {
        if (targets == null)
        {
            return;
        }
        foreach (var target in targets)
        {
            // Null or inactive targets are skipped, so the group just switched off is not
            // refreshed.
            if (target.IsNullOrInactive()) 
            {
                continue;
            }
            var nguiBindingsArray = updateTargetsBindingsRecoursively ? target.SlowlyGetRecoursivelyAllObjectsByType<NguiBinding>() : target.GetComponents<NguiBinding>();
            for (int j = 0; j < nguiBindingsArray.Length; j++)
            {
                if (!nguiBindingsArray[j].IsNullOrInactive())
                {
                    nguiBindingsArray[j].UpdateBinding();
                }
            }
            var binders = updateTargetsBindingsRecoursively ? target.SlowlyGetRecoursivelyAllObjectsByType<DataBinder>() : target.GetComponents<DataBinder>();
            for (int j = 0; j < binders.Length; j++)
            {
                if (!binders[j].IsNullOrInactive())
                {
                    binders[j].UpdateBinding();
                }
            }
        }
    }
    #endregion
}
