/*
 * Fills one drift leaderboard row from a LeaderboardEntry and opens that player's short profile
 * when pressed, unless the profile is hidden. Init must run before OnPressed, since it stores the
 * user id and the hidden flag.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class DriftLeaderboardElement : MonoBehaviour
{

    [SerializeField]
    Text brandText;
    [SerializeField]
    Text modelText;
    [SerializeField]
    Text scoreText;
    [SerializeField]
    Text playerNameText;
    [SerializeField]
    Text positionText;
    [SerializeField]
    Image avatar;
    [SerializeField]
    Button profileBtn;
    [Inject]
    TickersManager tickersManager;
    [Inject]
    Settings settings;
    [Inject]
    AvatarLoader avatarLoader;
    [Inject]
    ShortProfileManager shortProfileManager;

    long profileId;
    bool isProfileHidden;


    public void Init(LeaderboardEntry entry, bool isPlayer)
    {
        // Injection happens here rather than in Awake, so the injected managers are usable only
        // after Init.
        DependencyInjector.Inject(this);
        scoreText.text = entry.TotalScore.ToString();
        // The player's own row cannot open a profile.
        profileBtn.interactable = !isPlayer;
        // Rank is zero-based; rank 0 is shown as "1".
        positionText.text = (entry.Rank + 1).ToString();
        playerNameText.text = entry.Name;
        var car = settings.Cars[entry.CarId];
        modelText.text = car.ShortModelName;
        brandText.text = car.BrandName;
        avatarLoader.LoadAsync(entry.FacebookId, entry.GoogleId, entry.GravatarId, SetAvatar);
        profileId = entry.UserId;
        isProfileHidden = entry.HiddenProfile;
    }

    public void OnPressed()
    {
        if (isProfileHidden)
        {
            tickersManager.ShowMessage("labelTickerProfileHidden");
        }
        else
        {
            shortProfileManager.ShowProfileScreen(profileId);
        }
    }

    void SetAvatar(Texture2D texture)
    {
        // The sprite spans the whole texture with a centered pivot.
        avatar.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }
}
