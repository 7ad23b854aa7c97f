/*
 * Activates only the direct children whose names equal a bound string and deactivates all others,
 * acting only when the value differs from the last one applied. When updateTargetsBindings is set,
 * bindings and binders on the activated children are refreshed in the next LateUpdate.
 */
using System.Collections.Generic;
using EZData;
using UnityEngine;

public class EnableOnlyChildByNameBinding : NguiBindingWithCenterers
{
    #region Serialized Variables
    [SerializeField]
    private bool updateTargetsBindings = false;
    [SerializeField]
    private bool updateTargetsBindingsRecoursively = true;
    #endregion

    #region implementation

    private string prevChangeValue;
    private Property<string> property;
    private bool needUpdate = false;
    
    private readonly List<GameObject> childrenToUpdate = new List<GameObject>();
    
    protected override void Bind()
    {
        property = FindProperty<string>(Path, OnChange);
    }

    protected override void Unbind()
    {
        if (property != null)
        {
            property.OnChange -= OnChange;
        }
        property = null;
    }

    protected override void OnChange()
    {
        var v = property != null ? property.GetValue() : null;
        ApplyNewValue(v);
    }

    protected virtual void ApplyNewValue(string value)
    {
        // Null and empty count as one value, and only children with an empty name can match it.
        value = string.IsNullOrEmpty(value) ? string.Empty : value;
        // prevChangeValue starts null, so the first call always applies; a repeat such as "A" then
        // "A" does nothing, even after rebinding.
        if (transform != null && !value.Equals(prevChangeValue))
        {
            prevChangeValue = value;
            childrenToUpdate.Clear();
            foreach (Transform trans in transform)
            {
                // Several children with the same name all become active.
                var enableChild = trans.name.Equals(value);
                trans.gameObject.SetActive(enableChild);
                if (enableChild && updateTargetsBindings)
                {
                    childrenToUpdate.Add(trans.gameObject);
                }
            }
            UpdateEnvironment();
            // Raised even when no child was collected; LateUpdate then only clears it.
            needUpdate = true;
        }
    }

    private void LateUpdate()
    {
        if (needUpdate)
        {
            foreach (var childGameObject in childrenToUpdate)
            {
                // The recursive flag chooses between the whole hierarchy under the child and the
                // child object's own components.
                NguiBinding[] nguiBindingsArray = updateTargetsBindingsRecoursively
                    ? childGameObject.SlowlyGetRecoursivelyAllObjectsByType<NguiBinding>()
                    : childGameObject.GetComponents<NguiBinding>();
                foreach (var nguiBindings in nguiBindingsArray)
                {
                    if (!nguiBindings.IsNullOrInactive())
                    {
                        nguiBindings.UpdateBinding();
                    }
                }
                DataBinder[] dataBinders = updateTargetsBindingsRecoursively
                    ? childGameObject.SlowlyGetRecoursivelyAllObjectsByType<DataBinder>()
                    : childGameObject.GetComponents<DataBinder>();
                foreach (var dataBinder in dataBinders)
                {
                    if (!dataBinder.IsNullOrInactive())
                    {
                        dataBinder.UpdateBinding();
                    }
                }
            }
            needUpdate = false;
        }
    }
    #endregion
}
