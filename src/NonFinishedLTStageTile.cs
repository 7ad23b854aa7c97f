/*
 * Base tile for stages not yet finished: after the base setup it fills the restrictions panel,
 * starts a timer and sets the distance sprite. Restrictions are built and shown only when the
 * stage has them set; otherwise eventRestrictions stays null. By default the timer counts to the
 * stage start. Its expiry closes the tournament screen if that screen is shown in the lobby, and
 * otherwise loads the lobby.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class NonFinishedLTStageTile : BaseLTStageTile
{
	[SerializeField]
	private LTStageRestrictions stageRestrictions;

	[SerializeField]
	protected Timer timer;

	[SerializeField]
	private Image distanceImage;

	[Inject]
	private UIManager uiManager;

	protected EventRestrictions eventRestrictions;

	public override void Init(SeasonStageInfo stageInfo)
	{
		base.Init(stageInfo);
		SetRestrictions();
		SetTimer();
		SetDistanceImage();
	}

	private void SetRestrictions()
	{
		stageRestrictions.gameObject.SetActive(stageInfo.__isset.restrictions);
		if (stageInfo.__isset.restrictions)
		{
			eventRestrictions = new EventRestrictions();
			eventRestrictions.FillRestrictions(stageInfo.Restrictions, settings);
			stageRestrictions.Init(eventRestrictions);
		}
	}

	protected virtual void SetTimer()
	{
		timer.Init(stageInfo.ActiveInterval.Starts, ProcessOnStageFinished);
	}

	protected void ProcessOnStageFinished()
	{
		if (SceneExtensions.IsLobbyScene() && uiManager.ActiveScreen is LeagueTournamentScreen && uiManager.ActiveScreen.Shown)
		{
			uiManager.ActiveScreen.CloseScreen();
		}
		else
		{
			uiManager.LoadScene(SceneName.Lobby);
		}
	}

	private void SetDistanceImage()
	{
		distanceImage.sprite = uiAssetManager.LoadSpriteFromAtlas(LocalizationExtensions.GetSpriteName(stageInfo.Distance), "Main");
	}
}
