using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// One driver on the drift result panel: avatar, name, the race result (a drift score, or a time in
/// other events) and a line under it for a new record, the gap to the winner or an engine problem.
/// </summary>
public class DriftRaceResultPlayerInfo : MonoBehaviour
{
    [SerializeField]
    private UITexture avatar;
    [SerializeField]
    private UILabel playerName;
    [SerializeField]
    private UILabel result;
    [SerializeField]
    private UILabel resultNote;

    private bool isScore;

    public void SetAvatar(Texture2D texture)
    {
        avatar.mainTexture = texture;
    }

    public void Init(EventType eventType, FullStatistics statistics)
    {
        // Drift events keep the score in Time.
        isScore = eventType == EventType.DRIFT_REALTIME || eventType == EventType.DRIFT_SEASON;
        playerName.text = statistics.Name;
        result.text = statistics.DNF ? "DNF" : Format(statistics.Time);
        resultNote.gameObject.SetActive(false);
    }

    /// <summary>
    /// The result is not shown; with hideNote the line under it goes too.
    /// </summary>
    public void HideIncorrectData(bool hideNote)
    {
        result.text = "-";
        if (hideNote)
        {
            resultNote.gameObject.SetActive(false);
        }
    }

    public void SetBestTime(float delta)
    {
        SetNote("labelNewRecord".Localize() + " " + Format(delta));
    }

    public void SetEngineProblem(string text)
    {
        SetNote(text);
    }

    public void SetFailTime(float delta)
    {
        SetNote("+" + Format(delta));
    }

    private void SetNote(string text)
    {
        resultNote.gameObject.SetActive(true);
        resultNote.text = text;
    }

    private string Format(float value)
    {
        return isScore ? Mathf.RoundToInt(value).ToString() : value.ToString("0.000");
    }
}
