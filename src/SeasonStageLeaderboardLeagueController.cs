/*
 * Drives one league marker beside a season leaderboard: a button labelled and tinted for a league
 * or qualification, an optional rank-range badge, and a pair of line segments. Init fills the
 * marker and Clear hides it again. UpdateLine is called after Init, again on every scroll, and
 * resizes the two lines so they meet at the middle of the visible span between two entry rows.
 * Colours come from the header controller, and names and icons come from the injected managers.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class SeasonStageLeaderboardLeagueController : MonoBehaviour
{
    [Inject]
    private SpriteManager spriteManager;
    [Inject]
    private SeasonManager seasonManager;

    [SerializeField]
    private GameObject buttonRoot;
    [SerializeField]
    private Button button;
    [SerializeField]
    private Text buttonText;
    [SerializeField]
    private Image iconImage;
    [SerializeField]
    private Image iconBackgroundImage;
    [SerializeField]
    private GameObject rangeRanksRoot;
    [SerializeField]
    private Image rangeRanksImage;
    [SerializeField]
    private Text rangeRanksText;
    [SerializeField]
    private GameObject lineRoot;
    [SerializeField]
    private GameObject topLineRoot;
    [SerializeField]
    private GameObject bottomLineRoot;

    /// <summary>
    /// Holds the listener now on the button, so Clear can detach exactly that delegate.
    /// </summary>
    private UnityAction buttonClick;
    private RectTransform topLineRectTransform;
    private RectTransform bottomLineRectTransform;

    private void Awake()
    {
        DependencyInjector.Inject(this);

        // The marker starts hidden until Init is called.
        Clear();

        topLineRectTransform = topLineRoot.GetComponent<RectTransform>();
        bottomLineRectTransform = bottomLineRoot.GetComponent<RectTransform>();
    }

    public void Clear()
    {
        buttonRoot.SetActive(false);
        if (buttonClick != null) {
            button.onClick.RemoveListener(buttonClick);
            buttonClick = null;
        }

        rangeRanksRoot.SetActive(false);

        lineRoot.SetActive(false);
    }

    public void Init(SeasonLeague? leagueOrQualification, string rangeRanksName, UnityAction click, SeasonStageHeaderController headerController)
    {
        // Clearing first detaches any earlier listener, so repeated Init calls do not stack click
        // handlers.
        Clear();

        Color leagueOrQualificationColor = headerController.GetLeagueOrQualificationColor(leagueOrQualification);

        buttonRoot.SetActive(true);
        buttonClick = click;
        if (buttonClick != null) {
            button.onClick.AddListener(buttonClick);
        }
        // A null click leaves the button visible but not clickable.
        button.interactable = buttonClick != null;
        buttonText.text = seasonManager.GetLeagueName(leagueOrQualification);
        iconImage.sprite = spriteManager.GetSeasonLeagueOrQualificationIcon(leagueOrQualification);
        iconBackgroundImage.color = leagueOrQualificationColor;

        // A null or empty range name hides the badge, and its colour and text are only set when it
        // is shown.
        rangeRanksRoot.SetActive(!string.IsNullOrEmpty(rangeRanksName));
        if (rangeRanksRoot.activeSelf) {
            rangeRanksImage.color = leagueOrQualificationColor;
            rangeRanksText.text = rangeRanksName;
        }

        lineRoot.SetActive(true);
        // Both segments start hidden, and UpdateLine decides about them once entries are known.
        topLineRoot.SetActive(false);
        bottomLineRoot.SetActive(false);

        SetImageColorInChildren(topLineRoot, leagueOrQualificationColor);
        SetImageColorInChildren(bottomLineRoot, leagueOrQualificationColor);
    }

    /// <summary>
    /// Applies one colour to the Image components that GetComponentsInChildren returns for root.
    /// </summary>
    private static void SetImageColorInChildren(GameObject root, Color color)
    {
        Image[] images = root.GetComponentsInChildren<Image>();
        foreach (Image image in images) {
            image.color = color;
        }
    }

    public void UpdateLine(SeasonLeaderboardList list, SeasonStageLeaderboardEntryController topEntryController, SeasonStageLeaderboardEntryController bottomEntryController)
    {
        // Does nothing while the marker is cleared, because Clear deactivates lineRoot and only
        // Init turns it back on.
        if (!lineRoot.activeSelf) {
            return;
        }

        // A span needs both ends; with either entry missing, both line roots get false and no
        // sizing happens.
        bool topOrBottomActive = topEntryController != null && bottomEntryController != null;
        topLineRoot.UpdateActive(topOrBottomActive);
        bottomLineRoot.UpdateActive(topOrBottomActive);
        if (!topOrBottomActive) {
            return;
        }

        RectTransform topTransform = topEntryController.RectTransform;
        RectTransform bottomTransform = bottomEntryController.RectTransform;

        // Clamps the span to the viewport in world space: the top is the lower of the top row's
        // upper edge and the viewport's upper edge, and the bottom is the higher of the bottom
        // row's lower edge and the viewport's lower edge.
        float topY = Mathf.Min(topTransform.TransformPoint(topTransform.rect.max).y,
                               list.Viewport.TransformPoint(list.Viewport.rect.max).y);
        float bottomY = Mathf.Max(bottomTransform.TransformPoint(bottomTransform.rect.min).y,
                                  list.Viewport.TransformPoint(list.Viewport.rect.min).y);

        Vector3 viewportPoint = Vector3.zero;
        // World midpoint of the span, for example topY 300 and bottomY 100 give 200; x and z stay
        // zero because only y is read back.
        viewportPoint.y = (topY + bottomY) / 2f;

        // With the midpoint at local y 40 in the viewport, the top line gets height 40 and the
        // bottom line gets height -40, so both meet at that point.
        float y = list.Viewport.InverseTransformPoint(viewportPoint).y;
        topLineRectTransform.sizeDelta = new Vector2(topLineRectTransform.sizeDelta.x, y);
        bottomLineRectTransform.sizeDelta = new Vector2(bottomLineRectTransform.sizeDelta.x, -y);
    }
}
