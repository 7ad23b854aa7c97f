/*
 * Ties a component's data bindings to Unity's life cycle and helps redo NGUI layouts after bound
 * content changes. Awake only forwards to OnAwake. Start sets the started flag and binds, a later
 * OnEnable binds again, and OnDestroy unbinds. Subclasses supply Bind and Unbind, may override
 * OnAwake and OnUpdate, and call UpdateLayouts once content sizes change.
 */
using NguiLayouts;
using UnityEngine;

/// <summary>
/// Base of the game's own bindings: bound on Start and again on each OnEnable, unbound on destroy.
/// </summary>
public abstract class DataBinder : MonoBehaviour
{
    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so this flag stops OnEnable from
    /// binding before Start has bound once.
    /// </summary>
    private bool started;

    protected bool Binded { get; set; }

    #region Layouts

    private NguiLayout selfLayout;
    protected NguiLayout SelfLayout
    {
        get
        {
            // Tried again on every read while no NguiLayout is found, because the field stays
            // null.
            if (selfLayout == null)
            {
                selfLayout = GetComponent<NguiLayout>();
            }
            return selfLayout;
        }
    }

    private NguiLayout parentLayout;
    protected NguiLayout ParentLayout
    {
        get
        {
            // Found once by searching the parents and then cached; an object with no parent gets
            // null.
            if (parentLayout == null && transform.parent != null)
            {
                parentLayout = transform.parent.gameObject.SlowlyGetFirstParentByType<NguiLayout>();
            }
            return parentLayout;
        }
    }

    private NguiLayout[] allChildrenLayouts;
    /// <summary>
    /// Layouts below this object, the deepest first, so outer ones measure laid-out content.
    /// </summary>
    protected NguiLayout[] AllChildrenLayouts
    {
        get
        {
            if (allChildrenLayouts == null)
            {
                // Read once and cached, so layouts added below this object later are not included.
                allChildrenLayouts = gameObject.SlowlyGetRecoursivelyAllObjectsByType<NguiLayout>(true, false);
                System.Array.Reverse(allChildrenLayouts);
            }
            return allChildrenLayouts;
        }
    }

    protected void UpdateLayouts()
    {
        var children = AllChildrenLayouts;
        // Destroyed children compare equal to null in Unity and are skipped. The order is
        // children, then self, then parent, so each layout measures content that is already laid
        // out.
        for (int i = 0; i < children.Length; i++)
        {
            if (children[i] != null)
            {
                children[i].ForceExecute();
            }
        }
        if (SelfLayout != null)
        {
            SelfLayout.ForceExecute();
        }
        if (ParentLayout != null)
        {
            ParentLayout.ForceExecute();
        }
    }

    #endregion

    #region Life cycle

    private void Awake()
    {
        OnAwake();
    }

    private void Start()
    {
        started = true;
        UpdateBinding();
    }

    private void OnEnable()
    {
        if (started)
        {
            UpdateBinding();
        }
    }

    private void Update()
    {
        OnUpdate(Time.deltaTime);
    }

    private void OnDestroy()
    {
        Unbind();
    }

    #endregion

    public void UpdateBinding()
    {
        // Unbinding first means repeated calls, one from Start and one from each OnEnable, never
        // leave the handlers attached twice.
        Unbind();
        Bind();
    }

    // Binding waits while the object is inactive or disabled; OnEnable binds it then.
    protected bool CanBind()
    {
        return isActiveAndEnabled;
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void OnUpdate(float deltaTime)
    {
    }

    protected abstract void Bind();
    protected abstract void Unbind();
}
