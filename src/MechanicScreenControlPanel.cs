/*
 * Drives the mechanic screen's control area: one large blueprint tile, a two-blueprint comparison
 * animation, and a set of buttons whose visibility, interactability and click handlers are
 * reassigned for each step. Init must run first, because it injects the services, builds the
 * button list and spawns the main tile that the other methods use. Button methods take callbacks
 * from the caller and attach them to onClick. Animation methods chain through the planimator's
 * completion callbacks, so the caller's action fires only after the clips finish. UITest hands the
 * serialized references to tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class MechanicScreenControlPanel : MonoBehaviour
{
    [Inject] private UIManager uiManager;
    [Inject] private Settings settings;
    [Inject] private MechanicManager mechanic;
    [Inject] private SpriteManager spriteManager;
    public MechanicScreenTooltipPanel TooltipPanel;

    [SerializeField] private Planimator planimator;
    [SerializeField] private string blinkAnim;
    [SerializeField] private string compareBlueprintsAnimation;
    [SerializeField] private string foldAnimation;
    [SerializeField] private AutoAnimation nextEnabled;
    [SerializeField] private AutoAnimation nextIdle;
    [SerializeField] private RectTransform newSlotRoot;
    [SerializeField] private RectTransform oldSlotRoot;
    [Header("Buttons")] [SerializeField] private Button analyseButton;
    [SerializeField] private Image modifyImage;
    [SerializeField] private Text modifyPriceTxt;
    [SerializeField] private Button modifyButton;
    [SerializeField] private Image upgradeImage;
    [SerializeField] private Text upgradePriceTxt;
    [SerializeField] private Button upgradeButton;
    [SerializeField] private Button createRandom;
    [SerializeField] private Button createWithWildcard;
    [SerializeField] private Button nextStep;
    [SerializeField] private Button claim;
    [SerializeField] private Text claimText;
    [Header("Redraw Result")] 
    [SerializeField] private Button redrawResult;
    [SerializeField] private Image redrawResultImg;
    [SerializeField] private Text redrawResultPrice;

    private List<Button> allButtons;
    private MechanicInventory inventory;
    
    public BlueprintBig Blueprint { get; private set; }

    public bool ClaimEnabled => claim.interactable;

    public void Init(MechanicInventory inventory)
    {
        DependencyInjector.Inject(this);
        this.inventory = inventory;
        // Buttons_HideAll and the EnabledCount in UITest iterate only over these eight buttons.
        allButtons = new List<Button> {modifyButton, upgradeButton, createRandom, createWithWildcard, nextStep, claim, analyseButton, redrawResult};
        Blueprint = InventoryItemTile.Spawn<BlueprintBig>(newSlotRoot);
        // Every stats change on the main tile replays the blink clip through HighlightBp.
        Blueprint.OnStatsChanged += HighlightBp;
        TooltipPanel.Hide();
    }

    private void HighlightBp()
    {
        planimator.Stop();
        planimator.Play(blinkAnim);
    }

    public void ResetToOnePrint(InventoryItem blueprint, Action onDone)
    {
        // Only the comparison state is folded away, and the main tile is re-initialised with the
        // given item once the fold ends. In any other state onDone fires at once and
        // Blueprint.Init is not called.
        if (planimator.CurrentStateName == compareBlueprintsAnimation)
        {
            FoldAnimation(() =>
            {
                Blueprint.Init(blueprint);
                onDone.Fire();
            });
        }
        else
        {
            onDone.Fire();
        }
    }
    
    public void ShowCompareAnimation(InventoryItem oldBlueprint, InventoryItem newBlueprint, Action onFinished)
    {
        // The old blueprint gets its own tile under oldSlotRoot. As first sibling it draws beneath
        // later siblings. FoldAnimation destroys it afterwards.
        var bpOld = InventoryItemTile.Spawn<BlueprintBig>(oldSlotRoot);
        bpOld.gameObject.transform.SetAsFirstSibling();
        bpOld.Init(oldBlueprint);

        Blueprint.Init(newBlueprint);
        // While the chain below runs, stats changes on the main tile do not reach HighlightBp,
        // which would stop the planimator and restart the blink mid-sequence. The handler is
        // re-added at the end.
        Blueprint.OnStatsChanged -= HighlightBp;
        
        // Sequence: the tile's Anim_Normal, then blink, then the comparison clip, and finally the
        // handler is resubscribed and onFinished fires.
        Blueprint.Anim_Normal(() => planimator.Play(blinkAnim, () => planimator.Play(compareBlueprintsAnimation, () =>
        {
            Blueprint.OnStatsChanged += HighlightBp;
            onFinished.Fire(); 
        })));
    }

    public void FoldAnimation(Action finished = null)
    {
        planimator.Play(foldAnimation, () => 
        {
            // Clearing oldSlotRoot removes the old tile spawned by ShowCompareAnimation.
            oldSlotRoot.DestroyChildren();
            finished.Fire();
        });
    }

    public void Buttons_CreateNew(bool wildCardActive, Action onRandom, Action onWildCard)
    {
        // AddListener appends handlers. Hiding everything first clears earlier listeners, so each
        // button runs only the callback passed in this call.
        Buttons_HideAll();
        createRandom.gameObject.SetActive(true);
        createRandom.onClick.AddListener(() => onRandom.Fire());
        createRandom.interactable = true;
        createWithWildcard.gameObject.SetActive(true);
        createWithWildcard.onClick.AddListener(() => onWildCard.Fire());
        // The wildcard button is always shown, but it is clickable only when wildCardActive is
        // true.
        createWithWildcard.interactable = wildCardActive;
        uiManager.ActiveScreen.UpdateGamepadSelected(createWithWildcard, createRandom);
    }

    public void Buttons_Next_Enable(bool enable)
    {
        // The enable animation plays only on a change from non-interactable to enabled, then hands
        // over to the idle clip. Calling again with true while already enabled does not restart
        // it.
        if (!nextStep.interactable && enable)
        {
            nextEnabled.Play(() =>
            {
                nextIdle.Play(null);
            });
        }

        if (!enable)
        {
            nextEnabled.Stop();
            nextIdle.Stop();
            // Sampling time 0 after stopping puts both animations back on their first frame, ready
            // for the next enable.
            nextEnabled.Sample(0);
            nextIdle.Sample(0);
        }
        
        nextStep.interactable = enable;
        if (nextStep.interactable)
        {
            uiManager.ActiveScreen.UpdateGamepadSelected(nextStep);
        }
    }

    public void Buttons_BpOptions_Disable()
    {
        analyseButton.interactable = false;
        modifyButton.interactable = false;
        upgradeButton.interactable = false;
    }
    
    public void Buttons_BpOptions_Enable(UpgradeBlueprint bp)
    {
        analyseButton.interactable = true;
        
        // Modify's availability comes from RedrawersForBp and Upgrade's from UpgradersForBp. A
        // count of zero disables the matching button.
        var upgraderCount = inventory.RedrawersForBp(bp);
        var impoverCount = inventory.UpgradersForBp(bp);
        modifyButton.interactable = upgraderCount != 0;
        upgradeButton.interactable = impoverCount != 0;

        var modifyPrice = mechanic.BlueprintModifyPrice(bp);
        var upgradePrice = mechanic.BlueprintUpgradePrice(bp);

        // A price label shows only when a price exists and its button is interactable. The upgrade
        // icon also needs the blueprint to have an upgrade type.
        modifyPriceTxt.gameObject.SetActive(modifyPrice != null && modifyButton.interactable);
        upgradePriceTxt.gameObject.SetActive(upgradePrice != null && upgradeButton.interactable);
        
        modifyImage.gameObject.SetActive(modifyButton.interactable);
        upgradeImage.gameObject.SetActive(upgradeButton.interactable && bp.GetBpUpgradeType() != null);

        modifyPriceTxt.ShowSingleCurrency(modifyPrice);
        upgradePriceTxt.ShowSingleCurrency(upgradePrice);

        if (bp.GetBpUpgradeType() != null)
        {
            upgradeImage.sprite = spriteManager.GetImpoverSprite(bp.GetBpUpgradeType().Value);
        }
        
        modifyImage.sprite = spriteManager.GetImpoverSprite(bp.GetBpRedrawType().Value);
        
        // Gamepad focus is offered to the modify button, with the upgrade button passed as the
        // second candidate.
        uiManager.ActiveScreen.UpdateGamepadSelected(modifyButton, upgradeButton);
    }

    public void Buttons_Claim_Enable(bool interactable)
    {
        claim.interactable = interactable;
    }

    /// <summary>
    /// Only visibility and listeners are reset here, not interactable, so callers such as
    /// Buttons_CreateNew set interactable themselves.
    /// </summary>
    public void Buttons_HideAll()
    {
        foreach (var button in allButtons)
        {
            button.gameObject.SetActive(false);
            button.onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Snapshot of the panel's UI references for tests. Redraw maps to the modify button.
    /// </summary>
    public struct TestSubjects
    {
        public Button Next;
        public Button Analyse;
        public Button Redraw;
        public Text RedrawPriceText;
        public Button Upgrade;
        public Text UpgradePriceText;
        public Button CreateRandom;
        public Button CreateWildCard;
        public Button Claim;
        public Text ClaimTxt;
        public Button AnalyseResultRedraw;
        public Text AnalyseResultRedrawPrice;
        public int EnabledCount;
        public BlueprintBig Blueprint;
        public Transform OldBpRoot;
    }
    
    public TestSubjects UITest()
    {
        // EnabledCount counts the listed buttons whose own activeSelf flag is set, regardless of
        // whether their parents are active.
        return new TestSubjects
        {
            Next = nextStep,
            Analyse = analyseButton,
            Redraw = modifyButton,
            RedrawPriceText = modifyPriceTxt,
            Upgrade = upgradeButton,
            UpgradePriceText = upgradePriceTxt,
            CreateRandom = createRandom,
            CreateWildCard = createWithWildcard,
            Claim = claim,
            ClaimTxt = claimText,
            AnalyseResultRedraw = redrawResult,
            AnalyseResultRedrawPrice = redrawResultPrice,
            EnabledCount = allButtons.Count(o => o.gameObject.activeSelf),
            Blueprint = Blueprint,
            OldBpRoot = oldSlotRoot,
        };
    }
}
