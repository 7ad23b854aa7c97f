// Stand-in for NGUI's UICamera (NGUI can't be had here): the NGUI event camera and the touch it last saw.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static BetterList<UICamera> list = new BetterList<UICamera>();
    public static GameObject selectedObject;
    public static GameObject hoveredObject;
    public static RaycastHit lastHit;

    public LayerMask eventReceiverMask = -1;

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // Nothing is drawn, so a screen point hits nothing.
    public static bool Raycast(Vector3 inPos, out RaycastHit hit)
    {
        hit = new RaycastHit();
        return false;
    }

    // A tap as NGUI delivers it: press and release over the object's collider, then the click.
    public static void Tap(GameObject go)
    {
        hoveredObject = go;
        lastHit = new RaycastHit { collider = go.GetComponent<Collider>() };
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
