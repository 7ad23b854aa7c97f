using UnityEngine;

/// <summary>
/// The emote over a real-time racer's car: each SmileType is a child object of that name, shown
/// for a while when set, and the controller follows the car it is attached to.
/// </summary>
public class SmileController : MonoBehaviour
{
    private const float SHOW_TIME = 2f;

    [SerializeField]
    private Vector3 offset = new Vector3(0f, 2f, 0f);

    private Transform target;
    private GameObject shown;
    private float hideTime;

    public SmileType LastSelectedSmile { get; private set; }

    public void Attach(Transform target)
    {
        this.target = target;
    }

    /// <summary>
    /// A crash or a disconnect stays shown; other emotes hide after SHOW_TIME.
    /// </summary>
    public void SetSmile(SmileType smileType)
    {
        if (smileType == LastSelectedSmile && shown != null)
        {
            return;
        }
        LastSelectedSmile = smileType;
        if (shown != null)
        {
            shown.SetActive(false);
            shown = null;
        }
        var child = transform.Find(smileType.ToString());
        if (smileType == SmileType.None || child == null)
        {
            return;
        }
        shown = child.gameObject;
        shown.SetActive(true);
        bool permanent = smileType == SmileType.EngineCrashed || smileType == SmileType.Disconnect;
        hideTime = permanent ? float.MaxValue : Time.time + SHOW_TIME;
    }

    private void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position + offset;
        }
        if (shown != null && Time.time >= hideTime)
        {
            shown.SetActive(false);
            shown = null;
        }
    }
}
