using EVTELIX;
using UnityEngine;

/// <summary>
/// A running weekly event in its briefing: the player's place and best time, and the time of the
/// rival to beat next with that rival's car.
/// </summary>
public class WeeklyEventBriefingNormalSubview : MonoBehaviour
{
    [Inject]
    private Settings settings;

    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private UILabel positionLabel;

    [SerializeField]
    private GameObject inTopGO;

    [SerializeField]
    private UILabel bestTimeLabel;

    [SerializeField]
    private GameObject rivalGO;

    [SerializeField]
    private UILabel rivalTimeLabel;

    [SerializeField]
    private GameObject rivalIsPlayerGO;

    [SerializeField]
    private UITexture rivalCarTexture;

    // A place or time of 0 means the player has no result yet and shows as not available; with
    // no rival time there is no rival to show.
    public void Init(GameEventWithRestrictionsModel model)
    {
        DependencyInjector.Inject(this);

        positionLabel.text = model.YourPosition > 0 ? model.YourPosition.ToString() : "labelNA".Localize();
        inTopGO.SetActive(model.YourPosition > 0 && model.IsInTop);
        bestTimeLabel.text = model.YourBestTime > 0 ? model.YourBestTime.ToLocalizedSec() : "labelNA".Localize();

        bool hasRival = model.NextOpponentRival > 0;
        rivalGO.SetActive(hasRival);
        if (hasRival)
        {
            rivalTimeLabel.text = model.NextOpponentRival.ToLocalizedSec();
            rivalIsPlayerGO.SetActive(model.OpponentIsPlayer);
            var car = model.OpponentCarId > 0 ? settings.Cars[model.OpponentCarId] : null;
            rivalCarTexture.mainTexture = car != null ? carAssetManager.GetCarThumbnail(car) : null;
        }
    }
}
