/*
 * Enables or disables one component from a property of any type read as a bool, optionally
 * inverted.
 */
using EZData;
using UnityEngine;

public class ComponentEnableBinding : DataBinder 
{
	[SerializeField]
	private Component target;
	[SerializeField]
    private bool inverted;
    #region Impelementation

	public string Path;
	private StaticBindingAbstract.UnknownTypeProperty property;

	protected override void Bind()
	{
        if (!CanBind())
        {
            return;
        }

	    property = StaticPropertyBinding.FindUnknownTypeProperty(gameObject, Path, OnChange, true);
	    // Binded and the first OnChange depend on the property being valid; an invalid path leaves
	    // the target unchanged.
	    if (property.Valid)
        {
            Binded = true;
            OnChange();
        }
	}

	protected override void Unbind()
	{
        if (Binded)
        {
            property.Clear();
            Binded = false;
        }
	}

	private void OnChange()
	{
		var value = inverted ? !property.ToBool() : property.ToBool();
	    // Only MonoBehaviour and Collider targets are switched; any other component type is left
	    // as it is.
	    var th = target as MonoBehaviour;
	    if (th != null)
	    {
            th.enabled = value;
	    }
	    else
	    {
	        var cd = target as Collider;
	        if (cd != null)
	        {
	            cd.enabled = value;
	        }
	    }
	}
    #endregion
}
