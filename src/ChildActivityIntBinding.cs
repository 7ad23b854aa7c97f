/*
 * Activates one target when a bound int compares to referenceInt under the chosen
 * IntCompareCondition, with the result optionally inverted, then updates the environment.
 */
using EZData;
using UnityEngine;

public class ChildActivityIntBinding : NguiBindingWithCenterers
{
    #region Serialized Variables
    [SerializeField]
    private GameObject target;
    [SerializeField]
    private IntCompareCondition compareCondition;
    [SerializeField]
    private int referenceInt;
    [SerializeField]
    private bool inverted;
    #endregion
    #region Impelementation

    private Property<int> property;

    protected override void Bind()
    {
        property = StaticPropertyBinding.FindPropertyAndSetOnChange<int>(gameObject, Path, OnChange, true);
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
        // An unbound property reads as 0, so the target still gets a definite state instead of
        // keeping its previous one.
        var value = property != null ? property.GetValue() : 0;
        Apply(value);
    }

    private void Apply(int value)
    {
        var isActive = CompareByCondition(compareCondition, value, referenceInt);
        target.SetActive(inverted ? !isActive : isActive);
        UpdateEnvironment();
    }
    #endregion
}
