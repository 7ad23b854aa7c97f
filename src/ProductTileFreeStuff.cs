/*
 * Shows exactly one of three promo buttons in the shop; each logs a click and opens a related
 * screen. Awake wires the buttons once. OnEnable hides all three and picks one every time the tile
 * becomes active. The gift button wins when a gift is available. Otherwise free gold is shown when
 * video offers are supported or the profile is not subscribed to all networks. Failing both, the
 * more button is shown.
 */
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

public class ProductTileFreeStuff : MonoBehaviour
{
  [Inject] private GiftsManager giftsManager;
  [Inject] private VideoOffersManager videoOffersManager;
  [Inject] private Settings settings;
  [Inject] private UIManager uiManager;
  [Inject] private Analytics analytics;

  [SerializeField] private Button gift;
  [SerializeField] private Button more;
  [SerializeField] private Button freeGold;

  private void Awake()
  {
    DependencyInjector.Inject(this);
    gift.onClick.AddListener(() =>
    {
      analytics.LogGameClicksInfo("OfferTileGift");
      // If a PremiumScreen already exists, the click only logs; otherwise page 2 is selected on
      // the newly opened screen.
      if (!uiManager.DoesScreenExist<PremiumScreen>())
        uiManager.Open<PremiumScreen>().SelectPage(2);
    });
    more.onClick.AddListener(() =>
    {
      analytics.LogGameClicksInfo("OfferTileMore");
      uiManager.Open<PremiumScreen>();
    });
    freeGold.onClick.AddListener(() =>
    {
      analytics.LogGameClicksInfo("OfferTileFreeGold");
      uiManager.Open<FreeGoldScreen>();
    });
  }

  private void OnEnable()
  {
    DisableAll();

    bool hasFreeGift = giftsManager.HasAvaliableGift();
    bool showFreeGold = videoOffersManager.IsSupported();

    if (hasFreeGift)
    {
      gift.gameObject.SetActive(true);
    }
    else if (showFreeGold || !settings.Profile.IsSubscribedToAllNetworks())
    {
      freeGold.gameObject.SetActive(true);
    }
    else
    {
      more.gameObject.SetActive(true);
    }
  }

  private void DisableAll()
  {
    gift.gameObject.SetActive(false);
    more.gameObject.SetActive(false);
    freeGold.gameObject.SetActive(false);
  }
}
