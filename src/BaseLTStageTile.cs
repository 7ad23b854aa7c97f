/*
 * Shared base for stage tiles: Init injects dependencies, stores the stage info that subclasses
 * read, and then fills the title from the season manager and the background texture from the
 * stage's resource id.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using Settings = EVTELIX.Settings;

public class BaseLTStageTile : MonoBehaviour
{
	[Inject]
	protected Settings settings;

	[Inject]
	protected UIAssetManager uiAssetManager;

	[Inject]
	private SeasonManager seasonManager;

	[SerializeField]
	private Text title;

	[SerializeField]
	private RawImage background;

	[NonSerialized]
	protected SeasonStageInfo stageInfo;

	public string Title
	{
		get
		{
			return title.text;
		}
	}

	/// <summary>
	/// Subclasses call this first, because their own steps read stageInfo and injected fields.
	/// </summary>
	public virtual void Init(SeasonStageInfo stageInfo)
	{
		DependencyInjector.Inject(this);
		this.stageInfo = stageInfo;
		SetTitle();
		SetBackground();
	}

	private void SetTitle()
	{
		title.text = seasonManager.GetStageName(stageInfo);
	}

	private void SetBackground()
	{
		// Stages without a background id fall back to SEASON_BACK_1, giving the texture path
		// "Seasons/SEASON_BACK_1".
		ClientResource clientResource = ((!stageInfo.__isset.backgroundResourceId) ? ClientResource.SEASON_BACK_1 : stageInfo.BackgroundResourceId);
		background.texture = uiAssetManager.LoadTexture2D("Seasons/" + clientResource);
	}
}
