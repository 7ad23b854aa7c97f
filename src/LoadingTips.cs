/*
 * Fills a loading screen with one tip picked at random from localized entries, and holds a UI
 * input lock while the object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingTips : MonoBehaviour
{
  [Inject]
  private CarAssetManager carAssetManager;

  [Inject]
  private UIAssetManager uiAssetManager;

  [Inject]
  private UIManager uiManager;

  [SerializeField]
  private RawImage background;

  [SerializeField]
  private Image brandLogo;

  [SerializeField]
  private Text titleBold;

  [SerializeField]
  private Text titleNormal;

  [SerializeField]
  private Text text;

  private UIManager.InputLock inputLock;

  private void Awake()
  {
    DependencyInjector.Inject(this);
    gameObject.FixMultilineTexts(true);
    // Tip keys are numbered from 0 and integer Random.Range excludes its upper bound, so with
    // three tips the index is 0, 1 or 2.
    var tipIdx = Random.Range(0, GetTipsCount());
    background.texture =
      Resources.Load<Texture2D>(Localization.Get("loadingTipImage" + tipIdx));
    var brandName = Localization.Get("loadingTipBrand" + tipIdx);
    // The logo comes from the car asset atlas when found there, otherwise from a LoadingTipsIcons
    // resource of the same name.
    brandLogo.sprite = carAssetManager.GetBrandLogoFromAtlas(brandName) ?? Resources.Load<Sprite>("LoadingTipsIcons/" + brandName);
    titleBold.text = Localization.Get("loadingTipTitle1_" + tipIdx);
    titleNormal.text = Localization.Get("loadingTipTitle2_" + tipIdx);
    text.text = Localization.Get("loadingTip" + tipIdx);
  }

  private int GetTipsCount()
  {
    int tipsCount = 0;
    // Counting stops at the first missing index, so a gap in the numbering hides every tip after
    // it.
    while (Localization.Exists("loadingTip" + tipsCount))
      tipsCount++;
    return tipsCount;
  }

  private void OnEnable()
  {
    inputLock = uiManager.LockInput();
  }

  private void OnDisable()
  {
    inputLock.Unlock();
  }
}
