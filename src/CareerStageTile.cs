/*
 * One tile in the career stage list. Init fills the stage number, background and progress, and
 * samples Completed, Normal or Locked from where the stage sits relative to the current one.
 * InitRewards, which CareerScreen calls on the header clone, shows the cash and license rewards.
 * Clicks on stages before the current one are ignored; the rest raise OnClicked with this tile.
 */
using System;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;
using EVTELIX.Network.Thrift.Model;

[RequireComponent(typeof(CareerStageTileSkeleton))]
public class CareerStageTile : MonoBehaviour
{
    public event Action<CareerStageTile> OnClicked;

    [Inject]
    Settings settings;
    [Inject]
    UIAssetManager uiAssetManager;

    [SerializeField]
    RawImage background;
    [SerializeField]
    Text stageNumber;
    [SerializeField]
    Button button;
    [SerializeField]
    Text progress;
    [SerializeField]
    Text cashReward;
    [SerializeField]
    Image licensePrefab;
    [SerializeField]
    GameObject licenseRewardTitleGO;

    RectTransform rect;

    public CareerStageTileSkeleton TileSkeleton { get; private set; }
    public int StageIndex { get; private set; }
    public RectTransform Rect
    {
        get
        {
            if (rect == null)
            {
                rect = GetComponent<RectTransform>();
            }
            return rect;
        }
    }

    public void Init(int stageIndex)
    {
        DependencyInjector.Inject(this);

        StageIndex = stageIndex;
        TileSkeleton = GetComponent<CareerStageTileSkeleton>();
        background.texture = uiAssetManager.LoadTexture2D($"Career/Stage-{stageIndex}");
        stageNumber.text = (stageIndex + 1).ToString();

        button.onClick.AddListener(OnClick);
        if (stageIndex == settings.Profile.Career.CurrentStageNr)
        {
            // Progress is shown only on the current stage: 3 of 8 races gives 0.375, rounded to
            // 38%.
            var completed = (float)settings.Profile.Career.CurrentRaceNr / settings.Profile.Career.CurrentStage.Races.Count;
            var prc = Mathf.RoundToInt(completed * 100);
            progress.text = prc + "%";
        }
        SampleState(stageIndex);

        cashReward.gameObject.SetActive(false);
        licensePrefab.gameObject.SetActive(false);
    }

    public void InitRewards(CareerStageInfo stageInfo, int stageIndex)
    {
        // Completed stages have null info, so their header shows no cash reward.
        cashReward.gameObject.SetActive(stageInfo != null);
        licensePrefab.gameObject.SetActive(false);

        if (stageInfo == null)
        {
            return;
        }

        cashReward.ShowSingleCurrency(stageInfo.StageAward.Funds, CurrencyType.CASH);
        // The stage index is used as a car class level. A null reward list skips the license title
        // and icons.
        var licenseRewards = ((CarClassLevel)stageIndex).LicenseReward();
        if(licenseRewards != null)
        {
            licenseRewardTitleGO.SetActive(true);
            foreach (var licenseReward in licenseRewards)
            {
                // Each license icon is a clone of the hidden template, placed under the template's
                // parent.
                var licenseImage = uiAssetManager.InstantiatePrefab<Image>(licensePrefab, licensePrefab.transform.parent);
                licenseImage.sprite = uiAssetManager.LoadSpriteFromAtlas(licenseReward.GetIconName());
            }
        }
    }

    void SampleState(int stageIndex)
    {
        if (stageIndex < settings.Profile.Career.CurrentStageNr)
        {
            TileSkeleton.SampleState("Completed");
        }
        else if(stageIndex == settings.Profile.Career.CurrentStageNr)
        {
            TileSkeleton.SampleState("Normal");
        }
        else
        {
            TileSkeleton.SampleState("Locked");
        }
    }

    void OnClick()
    {
        if(StageIndex < settings.Profile.Career.CurrentStageNr)
        {
            return;
        }
        OnClicked.Fire(this);
    }
}
