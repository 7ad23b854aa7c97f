/*
 * Base for a lobby crew member icon. Init injects dependencies, subscribes to CrewManager mark
 * changes and does a full refresh. RefreshMember reloads the member and its lock state. Refresh
 * calls the subclass RefreshIcon, whose result says whether the icon still changes over time, and
 * Update repeats Refresh about once a second while that holds. Whenever that polling state flips,
 * CrewManager recounts the ready marks.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public abstract class LobbyCrew : MonoBehaviour
{
    [Inject]
    protected Settings Settings;
    [Inject]
    protected CrewManager CrewManager;

    [SerializeField]
    protected Image IconImage;
    [SerializeField]
    protected Image ProgressImage;
    [SerializeField]
    protected Image IconOverlayImage;
    [SerializeField]
    protected GameObject ProgressGO;
    [SerializeField]
    protected GameObject LockMarkGO;
    [SerializeField]
    protected GameObject ReadyMarkGO;
    [SerializeField]
    protected GameObject SleepIconGO;
    [SerializeField]
    protected CrewSpeciality Speciality;

    /// <summary>
    /// Translucent white used for locked or sleeping icons.
    /// </summary>
    readonly Color lockedColor = new Color(1f, 1f, 1f, 0.3f);

    protected bool Locked;
    protected CrewMember Member;
    /// <summary>
    /// Whether the icon still changes over time; taken from RefreshIcon, and forced to true by a
    /// marks change.
    /// </summary>
    private bool update;
    private float timer;

    abstract protected bool RefreshIcon();

    public void Init()
    {
        DependencyInjector.Inject(this);
        CrewManager.OnCrewMarksChange += OnMarksChange;
        FullRefresh();
    }

    public void FullRefresh()
    {
        RefreshMember();
        Refresh();
    }

    private void OnDestroy()
    {
        if (CrewManager != null)
            CrewManager.OnCrewMarksChange -= OnMarksChange;
    }

    private void Update()
    {
        timer += Time.deltaTime;

        // The timer keeps growing while polling is off, so the next Refresh runs on the first
        // frame after update turns true.
        if (timer < 1f || !update || !gameObject.activeSelf)
            return;

        timer = 0f;
        Refresh();
    }

    private void OnMarksChange()
    {
        if(!gameObject.activeSelf)
            return;

        // Forcing update to true restarts polling. If the next Refresh finds the member idle, the
        // flip back triggers a ready-mark recount.
        update = true;
        RefreshMember();
    }

    private void Refresh()
    {
        bool newUpdate = RefreshIcon();
        // Recounting only on a change keeps UpdateReadyMarks from running every second.
        bool needCount = (update != newUpdate);

        update = newUpdate;

        if (needCount)
            CrewManager.UpdateReadyMarks();
    }

    protected virtual void RefreshMember()
    {
        Member = Settings.Profile.GetCrewMember(Speciality);
        Locked = CrewManager.IsCrewMemberLocked(Speciality);

        if(LockMarkGO.activeSelf != Locked)
            LockMarkGO.SetActive(Locked);
    }

    protected bool RefreshIconWithSleep()
    {
        // A locked member never counts as asleep, so Member is not asked while locked.
        var isSleep = !Locked && Member.IsSleeping(Settings.CurrentServerTime);

        IconImage.color = (Locked || isSleep) ? new Color(1f, 1f, 1f, 0.3f) : Color.white;
        if (Locked || isSleep)
        {
            if (IconImage.color != lockedColor)
            {
                IconImage.color = lockedColor;
            }
        }
        else
        {
            if (IconImage.color != Color.white)
            {
                IconImage.color = Color.white;
            }
        }
        if (IconOverlayImage.gameObject.activeSelf != isSleep)
            IconOverlayImage.gameObject.SetActive(isSleep);

        if (SleepIconGO.activeSelf != isSleep)
            SleepIconGO.SetActive(isSleep);

        if (isSleep)
            IconOverlayImage.fillAmount = Mathf.Clamp01(1f - (float)Member.SleepTimeInSeconds(Settings.CurrentServerTime) / Member.CooldownInSeconds);

        return isSleep;
    }
}
