/*
 * Runs the realtime opponent-search screen: it sends a search request, cycles random car
 * thumbnails through chained animations while waiting, and on a match fills both racer panels and
 * hands over to the bets flow. Network callbacks only set fields (opponendFound, mustClose,
 * opponentGame, token); ShowOpponentLoop reads them at the end of each animation cycle, so results
 * surface on the next loop rather than immediately. Init selects the drift or drag search and
 * realtime managers that the later methods use, so it has to run before the screen starts. Input
 * stays locked from OnStart until a match is shown or the screen closes, and OnClose keeps the
 * connection alive once a race load has begun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class SearchOpponentScreen : ScreenController
{
    [Inject]
    CarAssetManager carAssetManager;

    [Serializable]
    public class Racer
    {
        [Inject]
        Settings settings;
        [Inject]
        CarAssetManager carAssetManager;
        [Inject]
        AvatarLoader avatarLoader;
        [Inject]
        UIAssetManager uiAssetManager;
        [Inject]
        VipManager vipManager;

        public RawImage Avatar;

        public Image CountryIcon;
        public Text PlayerName;
        public Text TeamName;
        public Text CarName;
        public Image CarClass;
        public Text CarPoints;
        public Text CarRank;

        public Image RankIcon;
        public RawImage CarImage;

        public RawImage VipFrame;

        private void SetCarNameColor(Text carNameLabel, Car car)
        {
            carNameLabel.color = settings.Config.GetCarNameColor(car);
        }

        public void FillPlayer()
        {
            DependencyInjector.Inject(this);
            var profile = settings.Profile;
            CarImage.texture = carAssetManager.GetCarThumbnail(profile.PlayerCars.CurrentCar);
            PlayerName.text = profile.Username;
            TeamName.text = profile.Session.TeamName;
            CarName.text = profile.PlayerCars.CurrentCar.StockCar.ModelName;
            CarPoints.text = profile.PlayerCars.CurrentCar.CarRank.ToString("0");
            SetCarNameColor(CarName, profile.PlayerCars.CurrentCar.StockCar);
            var rating = profile.GetRating(profile.PlayerCars.CurrentCar);
            CarRank.text = rating.Rating.ToString();
            RankIcon.sprite = uiAssetManager.LoadSpriteFromAtlas(rating.IconName, "Main");
            // The flag is hidden for hidden profiles but its sprite is still assigned.
            CountryIcon.gameObject.SetActive(!profile.IsHidden);
            CountryIcon.sprite = uiAssetManager.LoadSpriteFromAtlas("country_" + profile.CountryId, "Flags");
            VipFrame.gameObject.SetActive(vipManager.IsAvatarFrameActive());

            string className = profile.PlayerCars.CurrentCar.StockCar.CarClassTier.GetIconName();
            CarClass.sprite = uiAssetManager.LoadSpriteFromAtlas(className, "Main");

            // Avatar loading is asynchronous; the image is applied when the load completes.
            avatarLoader.LoadAsync(profile, avatarLoader.Apply(Avatar));
        }

        public void FillOpponent(OpponentGame opponentGame)
        {
            DependencyInjector.Inject(this);
            CarImage.texture = carAssetManager.GetCarThumbnail(opponentGame);
            // Car name, colour and class all come from the settings entry looked up by the
            // opponent car's id.
            PlayerName.text = opponentGame.GetOpponentName(null);
            TeamName.text = opponentGame.GetOpponentTeamName();
            CarName.text = settings.Cars[opponentGame.OpponentCar.CarId].ModelName;
            SetCarNameColor(CarName, settings.Cars[opponentGame.OpponentCar.CarId]);
            CarPoints.text = opponentGame.OpponentCar.PotentialRank.ToString("0");
            LeagueLevelRating rating = opponentGame.Opponent.LeagueLevelRating;
            CarRank.text = rating.Rating.ToString();
            RankIcon.sprite = uiAssetManager.LoadSpriteFromAtlas(rating.IconName, "Main");
            CountryIcon.gameObject.SetActive(!opponentGame.Opponent.HiddenProfile);
            CountryIcon.sprite = uiAssetManager.LoadSpriteFromAtlas(opponentGame.Opponent.CountryIcon, "Flags");

            // The VIP frame shows only when the opponent's profile is visible and their frame is
            // active.
            VipFrame.gameObject.SetActive(!opponentGame.Opponent.HiddenProfile && opponentGame.Opponent.VipAvatarFrameActive);

            string className = settings.Cars[opponentGame.OpponentCar.CarId].CarClassTier.GetIconName();
            CarClass.sprite = uiAssetManager.LoadSpriteFromAtlas(className, "Main");

            // Hidden opponents keep the default avatar unless the game carries a special
            // appearance.
            if (!opponentGame.Opponent.HiddenProfile || opponentGame.__isset.specialAppearance)
            {
                avatarLoader.LoadAsync(opponentGame, avatarLoader.Apply(Avatar));
            }
        }
    }

    [Inject]
    DragSearchOpponentManager dragSearchOpponentManager;
    [Inject]
    DriftSearchOpponentManager driftSearchOpponentManager;
    [Inject]
    DragRealtimeGameManager dragRealtimeGameManager;
    [Inject]
    DriftRealtimeGameManager drifRealtimeGameManager;

    AbstractRealtimeGameManager realtimeGameManager;
    AbstractSearchOpponentManager searchOpponentManager;

    [SerializeField]
    Racer player;
    [SerializeField]
    Racer opponent;

    [SerializeField]
    GameObject[] objectsToHideOnError;

    [SerializeField]
    private UIAnimationLegacy StartAndOpponentCar;
    [SerializeField]
	private UIAnimationLegacy LoopOpponentCar;
    [SerializeField]
    private UIAnimationLegacy LoopPlayerCar;
    [SerializeField]
	private UIAnimationLegacy MatchFound;
    [SerializeField]
    private BetsController betsController;
    [SerializeField]
    private GameObject BetsResultPopup;

    [SerializeField]
    private Text statusLbl;

    [SerializeField]
    private GameObject botIcon;

    [SerializeField]
    List<string> thumbnailsBlackList = new List<string>(new string[]{"dodge_chargerrt_1970_v", "tank1", "tank2"});

    /// <summary>
    /// Connection token from OnConnected, passed to the bets process once a match is shown.
    /// </summary>
    string token;
    private bool mustClose;
    /// <summary>
    /// Set by OnConnected, not by OnSearchSuccess; a successful search alone does not end the
    /// waiting loop.
    /// </summary>
    private bool opponendFound;
    private bool loadRaceStarted;
    [NonSerialized]
    OpponentGame opponentGame;

    List<Car> activeCarsCache;
    UIManager.InputLock inputLock;

    bool isDriftRace;

    public void Init(bool isDriftRace = false)
    {
        this.isDriftRace = isDriftRace;
        if (isDriftRace)
        {
            searchOpponentManager = driftSearchOpponentManager;
            realtimeGameManager = drifRealtimeGameManager;
        }
        else
        {
            searchOpponentManager = dragSearchOpponentManager;
            realtimeGameManager = dragRealtimeGameManager;
        }
    }

    protected override void OnStart()
    {
        DependencyInjector.Inject(this);

        // Cleared on each start so OnClose resets the connection unless BetsControllerOnLoadRace
        // runs first.
        loadRaceStarted = false;
        BetsResultPopup.SetActive(false);
        inputLock = uiManager.LockInput();
        SendRealtimeSearchOpponentRequest();

        opponent.CarImage.texture = GetRandomCarThumbnail();
        if (StartAndOpponentCar != null)
        {
            // Starts the waiting loop: this animation hands to ShowPlayerCar, which hands to
            // ShowOpponentLoop, which either repeats, fills the match or closes.
            StartAndOpponentCar.Play(ShowPlayerCar);
        }
        betsController.OnRematch += BetsControllerOnRematch;
        betsController.OnLoadRace += BetsControllerOnLoadRace;

        statusLbl.text = "labelRTMSearchOpponent".Localize();
    }

    protected override void OnClose()
    {
        betsController.OnRematch -= BetsControllerOnRematch;
        betsController.OnLoadRace -= BetsControllerOnLoadRace;

        // Callbacks are detached first so a late connect or disconnect cannot act on a closed
        // screen.
        searchOpponentManager.SetOnConnected(null);
        searchOpponentManager.SetOnDisconnected(null);

        if (!loadRaceStarted)
        {
            // Once a race is loading the connection is kept for the race; otherwise it is dropped.
            searchOpponentManager.ResetConnection();
        }

        if (inputLock != null)
        {
            inputLock.Unlock();
        }
        inputLock = null;
    }

    void OnSearchSuccess(OpponentGame opponentGame)
    {
        this.opponentGame = opponentGame;
        // A success clears any earlier failure flag so the loop keeps waiting for the connection.
        mustClose = false;
    }

    void OnConnected(string token)
    {
        this.token = token;
        opponendFound = true;
    }

    void OnDisconnected()
    {
        ClearInfo();
    }

    /// <summary>
    /// Only flags the failure; ClearInfo runs when the current animation cycle reaches
    /// ShowOpponentLoop.
    /// </summary>
    void OnSearchFailed()
    {
        mustClose = true;
    }

    void ShowOpponentLoop()
    {
        // Checked in order: a found opponent wins over a pending failure, and with neither the
        // loop shows another random car and repeats.
        if (opponendFound)
        {
            opponent.CarImage.texture = carAssetManager.GetCarThumbnail(opponentGame);
            LoopOpponentCar.Play(FillRaceInfo);
        }
        else if (mustClose)
        {
            ClearInfo();
        }
        else
        {
            opponent.CarImage.texture = GetRandomCarThumbnail();
            LoopOpponentCar.Play(ShowPlayerCar);
        }
    }

    void ShowPlayerCar()
    {
        player.CarImage.texture = GetRandomCarThumbnail();
        LoopPlayerCar.Play(ShowOpponentLoop);
    }

    void FillRaceInfo()
    {
        player.FillPlayer();
        opponent.FillOpponent(opponentGame);
        ShowMatchFound();
    }

    void ShowMatchFound()
    {
        // Input is released here so the player can use the bets controls started by the animation
        // callback.
        if (inputLock != null)
        {
            inputLock.Unlock();
        }
        inputLock = null;

        MatchFound.Play(() => betsController.StartBetsProcess(token, isDriftRace));

        // The bot icon appears only for the holiday bot special appearance and only if the icon
        // object is assigned.
        if (opponentGame.HasSpecialAppearance() && opponentGame.SpecialAppearance == SpecialAppearance.RTM_HOLIDAY_BOT && botIcon != null)
        {
            botIcon.SetActive(true);
        }
    }

    void ClearInfo()
    {
        mustClose = false;
        player.PlayerName.text = string.Empty;
        player.TeamName.text = string.Empty;
        player.CarName.text = string.Empty;
        player.CarPoints.text = string.Empty;

        opponent.PlayerName.text = string.Empty;
        opponent.TeamName.text = string.Empty;
        opponent.CarName.text = string.Empty;
        opponent.CarPoints.text = string.Empty;

        objectsToHideOnError.SetActive(false);

        // In the lobby the screen closes, waiting for OnShown if it is not yet visible; from any
        // other scene the lobby is loaded instead.
        if (SceneExtensions.IsLobbyScene())
        {
            if (Shown)
            {
                CloseScreen();
            }
            else
            {
                OnShown += CloseScreen;
            }
        }
        else
        {
            uiManager.LoadScene(SceneName.Lobby);
        }
    }

    /// <summary>
    /// Restores the waiting state: flags and token are cleared, a new search is sent and the
    /// thumbnail loop restarts.
    /// </summary>
    void BetsControllerOnRematch()
    {
        opponendFound = false;
        mustClose = false;
        opponentGame = null;
        token = string.Empty;
        botIcon.SetActive(false);
        statusLbl.text = "labelRTMSearchOpponent".Localize();
        SendRealtimeSearchOpponentRequest();
        LoopOpponentCar.Play(ShowPlayerCar);
    }

    void SendRealtimeSearchOpponentRequest()
    {
        // The connection is reset and both callbacks are re-registered before each search, so each
        // request starts from a fresh connection.
        searchOpponentManager.ResetConnection();
        searchOpponentManager.SetOnDisconnected(OnDisconnected);
        searchOpponentManager.SetOnConnected(OnConnected);
        searchOpponentManager.SendSearchOpponentRequest(OnSearchSuccess, OnSearchFailed);
    }

    void BetsControllerOnLoadRace()
    {
        loadRaceStarted = true;
        realtimeGameManager.StartRace();
    }

    Texture2D GetRandomCarThumbnail()
    {
        // The active car list is copied once and reused for every later random pick.
        if (activeCarsCache == null)
        {
            activeCarsCache = new List<Car>(settings.Cars.Active);
        }

        Texture2D thumbnail = null;
        do
        {
            // Random.Range with int arguments excludes the upper bound, so with 5 cars the index
            // is 0 to 4.
            var carData = activeCarsCache[UnityEngine.Random.Range(0, activeCarsCache.Count)];

            // Blacklisted asset names and FUN-class cars are skipped; the loop keeps drawing until
            // a car returns a non-null thumbnail.
            if (thumbnailsBlackList.Contains(carData.AssetName) || thumbnailsBlackList.Contains(carData.AdditionalAssetName) || carData.Class == CarClass.FUN)
            {
                continue;
            }

            thumbnail = carAssetManager.GetCarThumbnail(carData);
        }
        while (thumbnail == null);

        return thumbnail;
    }

    /// <summary>
    /// Left empty so back input cannot leave the screen during a search.
    /// </summary>
    public override void OnBackPressed()
    {
    }

    public override void OnHardwareBackPressed()
    {
    }
}
