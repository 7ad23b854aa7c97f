/*
 * Caches three of the object's components lazily; each property fills its own field the first time
 * it is read.
 */
using UnityEngine;

/// <summary>
/// Looks up this object's own components once and keeps them, for code that reads them often.
/// </summary>
public class QuickGettersMonoBehaviour : MonoBehaviour
{
    private UIWidget widget;
    private NguiItemDataContext itemDataContext;
    private NorriRio.EVTELIXAnimationAbstract selfEVTELIXAnimation;

    public UIWidget Widget
    {
        get
        {
            // Unity's null comparison also treats a destroyed component as null, so a removed
            // component is looked up again. A component that is absent costs a GetComponent call
            // on every read.
            if (widget == null)
            {
                widget = GetComponent<UIWidget>();
            }
            return widget;
        }
    }

    public NguiItemDataContext ItemDataContext
    {
        get
        {
            if (itemDataContext == null)
            {
                itemDataContext = GetComponent<NguiItemDataContext>();
            }
            return itemDataContext;
        }
    }

    public NorriRio.EVTELIXAnimationAbstract SelfEVTELIXAnimation
    {
        get
        {
            if (selfEVTELIXAnimation == null)
            {
                selfEVTELIXAnimation = GetComponent<NorriRio.EVTELIXAnimationAbstract>();
            }
            return selfEVTELIXAnimation;
        }
    }
}
