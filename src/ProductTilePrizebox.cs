/*
 * Shop tile for a prize box that is free to claim now, on cooldown with a countdown, or sold for a
 * price. Init injects, stores the box, draws it and wires the click. UpdateFreeTimer reads the
 * box's cooldown from the gifts manager and hands itself to the timer as the end callback, so the
 * tile flips to free without outside help. A click claims the free box and raises OnFreeClaimOver,
 * or else opens the chest popup.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ProductTilePrizebox : MonoBehaviour
{
  [Inject] private UIAssetManager uiAssetManager;
  [Inject] private GiftsManager giftsManager;
  [Inject] private SpriteManager spriteManager;
  [Inject] private Analytics analytics;
  [Inject] private UIManager uiManager;
  [Inject] private Settings settings;

  [SerializeField] private Button button;
  [SerializeField] private Image background;
  [SerializeField] private Text priceText;
  [SerializeField] private Text title;
  [SerializeField] private GameObject freeBoxAvailable;
  [SerializeField] private GameObject freeBoxTimerRoot;
  [SerializeField] private Timer freeBoxTimeLeft;
  public event Action<PurchasePrizeBox> OnFreeClaimOver;

  public PurchasePrizeBox PrizeBox { get; private set; }
  public void Init(PurchasePrizeBox prizebox)
  {
    DependencyInjector.Inject(this);
    PrizeBox = prizebox;
    UpdateView();

    button.onClick.AddListener(OnClick);
  }
  
  public void UpdateView()
  {
    if (PrizeBox == null)
      return;

    background.sprite = spriteManager.GetPrizeboxBackground(PrizeBox.Type);
    title.text = ChestPopupScreen.GetPrizeBoxNameLocalized(PrizeBox);
    UpdateFreeTimer();
  }

  private void UpdateFreeTimer()
  {
    int? timeLeft = giftsManager.GetCooldown(PrizeBox.Type);

    // A null cooldown means no free box for this type, so the price shows and both free indicators
    // stay hidden. Zero or less means free now; above zero means waiting.
    bool hasFreeBox = timeLeft.HasValue && timeLeft.Value <= 0;

    if (hasFreeBox)
    {
      priceText.text = "labelFree".Localize();
    }
    else
    {
      priceText.ShowSingleCurrency(PrizeBox.Price);
    }
   
    freeBoxAvailable.SetActive(hasFreeBox);
    
    bool showTimer = timeLeft.HasValue && timeLeft.Value > 0;
    freeBoxTimerRoot.SetActive(showTimer);
    
    if (showTimer)
    {
      // The timer takes an absolute end time: a cooldown of 60 at server time 1000 gives 1060.
      freeBoxTimeLeft.Init(timeLeft.Value + settings.CurrentServerTimestamp, UpdateFreeTimer);
    }
  }
  
  private void OnClick()
  {
    if (PrizeBox == null)
      return;

    analytics.LogGameClicksInfo("OfferTilePrizeBox");
        
    var timeLeft = giftsManager.GetCooldown(PrizeBox.Type);
    // The cooldown is read again at click time, so the choice matches the current state, not the
    // last draw.
    if (timeLeft != null && timeLeft <= 0)
    {
      giftsManager.ClaimFreePrizeBox(PrizeBox.Type, r => OnFreeClaimOver.Fire(PrizeBox));
    }
    else
    {
      var screen = uiManager.Open<ChestPopupScreen>();
      // Init is deferred until the screen reports that it has started.
      screen.OnStarted += () => screen.Init(PrizeBox, PurchaseSource.Shop);
    }
  }
}
