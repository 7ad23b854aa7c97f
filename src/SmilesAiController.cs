using UnityEngine;

/// <summary>
/// Emotes of a bot opponent in a real-time race: it laughs when it takes the lead, is sad when it
/// loses it, and answers the player's emote with one of its own.
/// </summary>
public class SmilesAiController : MonoBehaviour
{
    private CarRace playerCar;
    private SmileController playerSmile;
    private CarRace botCar;
    private SmileController botSmile;
    private SmileType lastPlayerSmile;
    private int leader;

    public void Init(CarRace playerCar, SmileController playerSmile, CarRace botCar, SmileController botSmile)
    {
        this.playerCar = playerCar;
        this.playerSmile = playerSmile;
        this.botCar = botCar;
        this.botSmile = botSmile;
        lastPlayerSmile = playerSmile.LastSelectedSmile;
    }

    private void FixedUpdate()
    {
        if (playerCar == null || botCar == null)
        {
            return;
        }
        // 1 when the bot leads, -1 when the player does, 0 while level.
        float gap = botCar.TrackPosition - playerCar.TrackPosition;
        int nowLeader = Mathf.Abs(gap) < 1f ? 0 : (gap > 0 ? 1 : -1);
        if (nowLeader != 0 && nowLeader != leader)
        {
            botSmile.SetSmile(nowLeader > 0 ? SmileType.Laugh : SmileType.Sad);
            leader = nowLeader;
        }
        if (playerSmile.LastSelectedSmile != lastPlayerSmile)
        {
            lastPlayerSmile = playerSmile.LastSelectedSmile;
            if (lastPlayerSmile == SmileType.Laugh)
                botSmile.SetSmile(SmileType.Angry);
            else if (lastPlayerSmile == SmileType.Sad || lastPlayerSmile == SmileType.EngineCrashed)
                botSmile.SetSmile(SmileType.Happy);
        }
    }
}
