/*
 * Switches one target object on or off from a bound bool, optionally inverted. It then may refresh
 * bindings on the target and always updates the environment afterwards.
 */
using EZData;
using UnityEngine;

public class ChildActivityBinding : NguiBindingWithCenterers
{
	#region Serialized Variables
	[SerializeField]
	private GameObject target;
	[SerializeField]
	private bool inverted;
	[SerializeField] 
	private bool updateTargetsBindingsRecoursively = true;
	[SerializeField]
	private bool updateTargetsBindings = false;
	#endregion

	#region Impelementation
	private Property<bool> property;

	protected override void Bind()
	{
		property = StaticPropertyBinding.FindPropertyAndSetOnChange<bool>(gameObject, Path, OnChange, true);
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
		// Without a target nothing runs, including UpdateEnvironment.
		if (target == null)
		{
			return;
		}
		// An unbound property counts as false, so the target ends up active only when inverted is
		// set.
		var isActive = property != null && property.GetValue();
		target.SetActive(inverted ? !isActive : isActive);
		if (updateTargetsBindings)
		{
			target.UpdateBindersAndBindings(false, !updateTargetsBindingsRecoursively);
		}
		UpdateEnvironment();
	}
	#endregion
}
