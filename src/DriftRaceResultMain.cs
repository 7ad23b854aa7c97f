/*
 * Fills the drift race result panel. Init stores the player's statistics and the optional
 * opponent's statistics, shows or hides the opponent card, and picks the win or lose animation. It
 * then writes the player's new record, engine problem or time gap. A missing opponent counts as a
 * win for the animation. Init must run before OnLikePressed, because the like handler and the
 * animation coroutine both read the stored statistics. SetAvatars works on its own and skips null
 * textures.
 */
using System;
using System.Collections;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;


public class DriftRaceResultMain : MonoBehaviour
{
    [Inject]
    private ShortProfileManager shortProfileManager;

    [SerializeField]
    private UILabel likeCnt;
    [SerializeField]
    private NoBindingButton likeBtn;
    [SerializeField]
    private UIAnimationLegacy winAnimation;
    [SerializeField]
    private UIAnimationLegacy looseAnimation;
    [SerializeField]
    private DriftRaceResultPlayerInfo playerResultInfo;
    [SerializeField]
    private DriftRaceResultPlayerInfo opponentResultInfo;


    private FullStatistics opponentStatistics;
    private FullPlayerStatistics playerStatistics;

    public void SetAvatars(Texture2D playerAvatar, Texture2D opponentAvatar)
    {
        if (playerAvatar != null)
        {
            playerResultInfo.SetAvatar(playerAvatar);
        }
        if (opponentAvatar != null)
        {
            opponentResultInfo.SetAvatar(opponentAvatar);
        }
    }

    public void Init(FullPlayerStatistics playerStatistics, FullStatistics opponentStatistics, EventType eventType)
    {
        // Fills the injected fields, such as shortProfileManager, which OnLikePressed depends on.
        DependencyInjector.Inject(this);
        this.playerStatistics = playerStatistics;
        this.opponentStatistics = opponentStatistics;

        if (opponentStatistics == null)
        {
            opponentResultInfo.gameObject.SetActive(false);
        }
        else
        {
            opponentResultInfo.Init(eventType, opponentStatistics);
            // Opponent data is unusable when the opponent did not finish or has a time of zero or
            // below; for example, Time -1 triggers this. HideIncorrectData is told whether the
            // player also did not finish.
            if (opponentStatistics.DNF || MathfUtils.IsZero(opponentStatistics.Time) || opponentStatistics.Time < 0f)
            {
                opponentResultInfo.HideIncorrectData(playerStatistics.DNF);
            }
        }

        SetLikeButton();
        // The same condition is checked again in PlayAnimation, so the sampled animation and the
        // played animation always match.
        if (playerStatistics.Winner || opponentStatistics == null)
        {
            winAnimation.SampleStart();

        }
        else
        {
            looseAnimation.SampleStart();
        }
        InitPlayerStatistics(eventType);
        StartCoroutine(PlayAnimation());
    }
    
    private IEnumerator PlayAnimation()
    {
        // Playback starts one frame after the start pose was sampled in Init.
        yield return null;
        if (playerStatistics.Winner || opponentStatistics == null)
        {
            winAnimation.Play();
        }
        else
        {
            looseAnimation.Play();
        }
    }

    private void SetLikeButton()
    {
        likeCnt.text = string.Empty;
        // The button appears only for a real opponent who is not the player and whose id is
        // positive, so races against oneself or against id 0 hide it.
        likeBtn.gameObject.SetActive(opponentStatistics != null && opponentStatistics.PlayerId != playerStatistics.PlayerId && opponentStatistics.PlayerId > 0);
    }

    public void OnLikePressed()
    {
        // On success the returned like count is shown and the button stops responding; on failure
        // the button is hidden.
        shortProfileManager.LikeOppponentCar(opponentStatistics.PlayerCar.Id, opponentStatistics.PlayerId, new Action<int>(lc =>
        {
            likeCnt.text = lc.ToString();
            // Only the component is disabled, so the button stays visible next to the count.
            likeBtn.enabled = false;
        }), exception => {
            likeBtn.gameObject.SetActive(false);
        });
    }

    private void InitPlayerStatistics(EventType eventType)
    {
        bool hasNewRecord;
        float newRecordDeltaTime;
        CheckNewRecord(out hasNewRecord, out newRecordDeltaTime);
        playerResultInfo.gameObject.SetActive(true);
        playerResultInfo.Init(eventType, playerStatistics);
        // Checked in priority order: a new record (only for a winner with no engine trouble), then
        // a blown engine, then a stall, then the time gap after a loss. A winner without a record,
        // or a loser with no opponent, gets none of these.
        if (hasNewRecord && playerStatistics.Winner && !playerStatistics.EngineBlown && !playerStatistics.EngineStalled)
        {
            playerResultInfo.SetBestTime(newRecordDeltaTime);
        }
        else if (playerStatistics.EngineBlown)
        {
            playerResultInfo.SetEngineProblem("labelSRMEngineBlown".Localize());
        }
        else if (playerStatistics.EngineStalled)
        {
            playerResultInfo.SetEngineProblem("labelSRMStalled".Localize());
        }
        else if (!playerStatistics.Winner && opponentStatistics != null)
        {
            playerResultInfo.SetFailTime(MathfUtils.Delta(opponentStatistics.Time, playerStatistics.Time));
        }
    }

    private void CheckNewRecord(out bool hasNewRecord, out float newRecordDeltaTime)
    {
        // Candidate time: BestTime if positive, otherwise Time if positive, otherwise OldRecord
        // itself, which gives a difference of 0 and so no record.
        var playerTime = playerStatistics.OldRecord;
        if (playerStatistics.BestTime > 0)
        {
            playerTime = playerStatistics.BestTime;
        }
        else if (playerStatistics.Time > 0)
        {
            playerTime = playerStatistics.Time;
        }
        // A gain must be at least 0.001. For example, OldRecord 52.40 and BestTime 52.10 give a
        // record with a delta of 0.30, while 52.4004 gives none. If OldRecord is 0, any positive
        // time gives a negative difference and so no record.
        hasNewRecord = (playerStatistics.OldRecord - playerTime) >= 0.001f;
        newRecordDeltaTime = 0f;
        if (hasNewRecord)
        {
            newRecordDeltaTime = playerStatistics.OldRecord - playerTime;
        }
    }
}
