/*
 * Shows one player car as a toggleable tile. Init copies the car's thumbnail, brand logo, rank,
 * league rating, class icon and names into the tile, and sets the new, crew-racer and blown-engine
 * marks. The Update and Refresh methods later redraw single parts from the stored PlayerCar. Most
 * view fields are null-checked before use; engineBlowRoot and classImage are not.
 */
using System.Linq;
using EVTELIX;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Toggle))]
public class CarTile: MonoBehaviour
{
    [Inject]
    public Settings settings;
    [Inject]
    CrewManager crewManager;
    [Inject]
    UIAssetManager assetManager;
    [Inject]
    CarAssetManager carAssetManager;

    /// <summary>
    /// Null before Init and after InitEmpty; every Update and Refresh method then does nothing and
    /// leaves the previous visuals in place.
    /// </summary>
    public PlayerCar PlayerCar { get; private set; }

    [SerializeField]
    RawImage brand;
    [SerializeField]
    RawImage carThumbnail;
    [SerializeField, Header("can be null")]
    GameObject newMarkRoot;
    [SerializeField, Header("can be null")]
    GameObject occupiedByCrewRacerRoot;
    [SerializeField]
    GameObject engineBlowRoot;
    [SerializeField, Header("can be null")]
    Text cprTxt;
    [SerializeField, Header("can be null")]
    Image leagueRatingImg;
    [SerializeField]
    Text leagueRatingTxt;
    [SerializeField]
    Image classImage;
    [SerializeField, Header("can be null")]
    Text brandName;
    [SerializeField]
    Text carName;

    RectTransform root;
    /// <summary>
    /// The component lookups are cached on first use, so callers can read them before or after
    /// Awake.
    /// </summary>
    public RectTransform Rect
    {
        get
        {
            if( root == null )
            {
                root = GetComponent<RectTransform>();
            }
            return root;
        }
    }

    Toggle toggle;
    public Toggle Toggle
    {
        get
        {
            if( toggle == null )
            {
                toggle = GetComponent<Toggle>();
            }
            return toggle;
        }
    }

    void Awake()
    {
        DependencyInjector.Inject(this);
    }

    /// <summary>
    /// Re-checks the blown-engine mark each time the tile is shown, so a change to EngineBlown made
    /// while the tile was hidden appears once it is enabled again.
    /// </summary>
    void OnEnable()
    {
        UpdateEngineSign();
    }

    public void DisableStatusMarks()
    {
        if( newMarkRoot != null)
        {
            newMarkRoot.SetActive(false);
        }
        if( occupiedByCrewRacerRoot != null )
        {
            occupiedByCrewRacerRoot.SetActive(false);
        }
        if( engineBlowRoot != null )
        {
            engineBlowRoot.SetActive(false);
        }
    }

    public void Init(PlayerCar car)
    {
        // Set first, because RefreshLogo reads PlayerCar and not the argument.
        PlayerCar = car;

        RefreshLogo();

        if (brand != null)
        {
            brand.texture = carAssetManager.GetBrandLogo(car.BrandName);
        }

        if (newMarkRoot != null)
        {
            // The new mark stays on until the car's id is in SelectedPlayerCarIds.
            newMarkRoot.SetActive(!settings.Profile.CrossSessionData.SelectedPlayerCarIds.Contains(car.Id));
        }

        if( occupiedByCrewRacerRoot != null )
        {
            occupiedByCrewRacerRoot.SetActive(crewManager.CrewRacerActiveCarId == car.Id);
        }

        engineBlowRoot.SetActive(car.EngineBlown);

        if( cprTxt != null)
        {
            // The rank gets an orange caret in front of it through a rich-text color tag, so rank
            // 450 shows as "^450".
            cprTxt.text = "<color=#F65C01FF>^</color>" + car.CarRank;
        }

        if( leagueRatingImg != null)
        {
            // leagueRatingTxt is written only when leagueRatingImg is assigned, so the two fields
            // belong together.
            var rating = settings.Profile.GetRating(car);
            leagueRatingTxt.text = rating.Rating.ToString();
            leagueRatingImg.sprite = assetManager.LoadSpriteFromAtlas(rating.IconName, "Main");
        }

        classImage.sprite = assetManager.LoadSpriteFromAtlas(car.CarClassTier.GetIconName(), "Main");

        if( brandName != null)
        {
            brandName.text = car.BrandName;
        }
        
        if (carName != null)
        {
            carName.text = car.VisualName;
        }
    }

    /// <summary>
    /// Only clears the car reference; labels, images and marks keep what the last Init set.
    /// </summary>
    public void InitEmpty()
    {
        PlayerCar = null;
    }

    public void UpdateEngineSign()
    {
        if( PlayerCar != null )
        {
            engineBlowRoot.SetActive(PlayerCar.EngineBlown);
        }
    }

    public void UpdateNewMark()
    {
        if( newMarkRoot != null && PlayerCar != null)
        {
            newMarkRoot.SetActive(!settings.Profile.CrossSessionData.SelectedPlayerCarIds.Contains(PlayerCar.Id));
        }
    }
    
    public void RefreshLogo()
    {
        if (PlayerCar != null)
        {
            carThumbnail.texture = carAssetManager.GetCarThumbnail(PlayerCar);
        }
    }
    
    public void RefreshName()
    {
        if (carName != null && PlayerCar != null)
        {
            carName.text = PlayerCar.VisualName;
        }
    }
}
