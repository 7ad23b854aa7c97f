/*
 * Fills one row of an NGUI layout list with an opponent's car thumbnail, brand logo, class icon,
 * rank and won marker. It subscribes to the list's selection changes so a gamepad highlight
 * follows the focused row.
 */
using NguiLayouts.Lists;
using UnityEngine;
using EVTELIX;

public class CarItemListElement : NguiLayoutListsElement {
    [Inject]
    private Settings settings;

    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private GameObject selectionGO;
    [SerializeField]
    private UITexture brandTexture;
    [SerializeField]
    private UITexture thumbnailTexture;
    [SerializeField]
    private UISprite carClassTierSprite;
    [SerializeField]
    private UILabel carRankPoints;
    [SerializeField]
    private GameObject opponetWonGO;
    
    void Awake() {
        DependencyInjector.Inject(this);
    }

    /// <summary>
    /// The context object is cast to an opponent model. A selection-change handler is added on each
    /// call, and the current selection is applied at once.
    /// </summary>
    public override void SetContext(int itemIndex, object obj) {
        var car = obj as GameEventOpponentModel;

        SetFromCar(car);

        UpdateSelection();
        LayoutList.DataProvider.OnSelectionChange += UpdateSelection;
    }

    void SetFromCar(GameEventOpponentModel opponentCar) {
        brandTexture.gameObject.SetActive(true);
        var car = settings.Cars[opponentCar.CarId];

        // The brand texture is replaced only when a logo is found; otherwise the previous texture
        // stays.
        var thumb = carAssetManager.GetBrandLogo(car.BrandName);
        if (thumb != null) {
            brandTexture.mainTexture = thumb;
        }

        thumbnailTexture.mainTexture = carAssetManager.GetCarThumbnail(car);


        carClassTierSprite.gameObject.SetActive(true);
        carClassTierSprite.spriteName = car.CarClassTier.GetIconName();
        carRankPoints.text = opponentCar.PotentialRank.ToString();

        // The won marker is reset first so a reused row does not keep a marker from an earlier
        // opponent.
        opponetWonGO.SetActive(false);

        if (opponentCar.PassedWin) {
            opponetWonGO.SetActive(true);
        }
    }

    /// <summary>
    /// Skips rows that are destroyed or inactive. The gamepad highlight goes to this row's
    /// navigation item only when the list's focus index equals this row's index.
    /// </summary>
    void UpdateSelection() {
        if (this.IsNullOrInactive()) {
            return;
        }

        bool selected = (LayoutList.DataProvider.FocusIndex == Index);

        if (selected) {
            NGUINavigationItem item = GetComponent<NGUINavigationItem>();
            NGUINavigationRoot.Instance.HighlightIfGamepad(item);
        }
    }
}
