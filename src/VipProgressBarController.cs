/*
 * Shows the player's VIP level, points and progress toward the next level, and deactivates itself
 * while the VIP config is inactive. Init must run first: it injects dependencies, hooks the button
 * and sets the mode. Only Interactive mode lets the button open the VIP screen. The screen and
 * popup it opens call UpdateView back, so the bar catches up after they act.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipProgressBarController : MonoBehaviour
{
    public enum Mode
    {
        Interactive,
        Informational
    }

    [Inject]
    private VipManager vipManager;

    [SerializeField]
    private Text levelTxt;
    [SerializeField]
    private Text pointsTxt;
    [SerializeField]
    private Image progressFill;
    [SerializeField]
    private Button button;

    private Mode mode;

    public void Init(Mode mode)
    {
        // Each call adds one more click listener to the button.
        DependencyInjector.Inject(this);
        if (button != null)
            button.onClick.AddListener(OnPressed);
        SetMode(mode);
    }

    public void SetMode(Mode mode)
    {
        this.mode = mode;
        if (button != null)
            button.interactable = mode == Mode.Interactive;
        UpdateView();
    }

    public void OnShow()
    {
        UpdateView();
    }

    // A purchase brings VIP points, so the bar refreshes and any level reached is announced.
    public void OnPurchaseSuccess()
    {
        UpdateView();
        vipManager.ShowVipProgressPopup(UpdateView);
    }

    private void OnPressed()
    {
        if (mode == Mode.Interactive)
            vipManager.ShowVipScreen(UpdateView);
    }

    private void UpdateView()
    {
        // Unity's overloaded == makes this true once the component is destroyed, which can happen
        // before a popup's callback runs.
        if (this == null)
            return;
        gameObject.SetActive(vipManager.IsVipConfigActive());
        int level = vipManager.CurrentVipLevel;
        int points = vipManager.CurrentVipPoints;
        var current = vipManager.GetVipLevelConfig(level);
        var next = vipManager.GetVipLevelConfig(level + 1);
        int from = current != null ? current.VipPoints : 0;
        if (levelTxt != null)
            levelTxt.text = "labelVipLevel".Localize(level);
        if (pointsTxt != null)
            pointsTxt.text = next != null ? points + "/" + next.VipPoints : points.ToString();
        // Progress runs between the points of the reached level and those of the next one.
        if (progressFill != null)
            progressFill.fillAmount = next != null ? Mathf.Clamp01((float)(points - from) / Mathf.Max(1, next.VipPoints - from)) : 1f;
    }
}
