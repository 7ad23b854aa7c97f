/*
 * Renders one achievement tile in a UniversalList; the tile can hold several levels of a grouped
 * achievement, and the player pages through them. Init receives the group's data, picks the first
 * level the profile has not completed and subscribes to the parent list's selection changes.
 * UpdateSelection toggles the selection frame, which in turn gates the scroll buttons.
 * UpdateAchievementData matches the selected data entry against the profile's achievements to draw
 * its name, description, points, completion marks and progress bar. Reset clears the visuals and
 * is run both from Awake and at the start of Init.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ProfileAchievementSubcontroller : MonoBehaviour
{
    [Inject]
    private Settings settings;
    
    [SerializeField] private GameObject buttonScrollLeftGO;
    [SerializeField] private GameObject buttonScrollRightGO;

    [SerializeField] private GameObject selectionGO;
    [SerializeField] private UISprite cupSprite;
    [SerializeField] private GameObject lockIconGO;
    [SerializeField] private UILabel achievementPointsLabel;
    [SerializeField] private GameObject completeMarkGO;
    [SerializeField] private UILabel achievementNameLabel;
    [SerializeField] private UILabel achievementDescriptionLabel;
    [SerializeField] private UIRect achievementProgressRect;
    [SerializeField] private UILabel achievementProgressLabel;

    [SerializeField] private NguiLayouts.NguiLayoutFillHorizontal layout;
    
    private UniversalList parentList;
    private NGUINavigationItem navigationItem;
    private List<ProfileAchievementData> achievementsList;
    /// <summary>
    /// Index into achievementsList; ScrollLeft and ScrollRight keep it between 0 and Count - 1.
    /// </summary>
    private int selectedAchievementIndex;

    private void Awake()
    {
        Reset();
    }

    /// <summary>
    /// Called by the owning list's element setup, which passes the shared list and the group's
    /// data.
    /// </summary>
    public void Init(UniversalList list, List<ProfileAchievementData> data)
    {
        Reset();

        parentList = list;
        achievementsList = data;
        // The index is assigned before the check, so the loop stops on the first level that is
        // missing or incomplete. If every level is completed, it stops on the last one. For
        // example, with three levels and the first two done it selects index 2.
        for (var i = 0; i < achievementsList.Count; i++)
        {
            selectedAchievementIndex = i;
            
            // A data entry matches a profile achievement when the types match and either both lack
            // a value or the values are equal.
            var achievement = settings.Profile.AllAchievements
                .FirstOrDefault(a => a.Type == achievementsList[i].Type
                                     && ((achievementsList[i].Value == null && !a.__isset.value)
                                         || (achievementsList[i].Value != null
                                             && a.Value == achievementsList[i].Value)));
            if (achievement == null || !achievement.IsCompleted())
                break;
        }
        
        // The tile reacts to later selection moves, and the direct call draws its initial state.
        parentList.OnSelectionChange += UpdateSelection;
        UpdateSelection();
    }

    private void UpdateSelection()
    {
        if (this.IsNullOrInactive())
            return;

        // Selection is decided by comparing the list's selected GameObject with this tile's own
        // GameObject.
        var selected = parentList.SelectedItemGO == gameObject;
        selectionGO.SetActive(selected);
        if (selected && navigationItem != null)
            NGUINavigationRoot.Instance.HighlightIfGamepad(navigationItem);
        
        // Redrawn on every selection change, because the scroll buttons depend on selectionGO
        // being active.
        UpdateAchievementData();
    }

    public void ScrollLeft()
    {
        selectedAchievementIndex = Mathf.Clamp(selectedAchievementIndex - 1, 0, achievementsList.Count - 1);
        UpdateAchievementData();
    }

    public void ScrollRight()
    {
        selectedAchievementIndex = Mathf.Clamp(selectedAchievementIndex + 1, 0, achievementsList.Count - 1);
        UpdateAchievementData();
    }

    private void UpdateAchievementData()
    {
        // The scroll arrows show only on the selected tile, and only where a neighbouring level
        // exists in that direction.
        buttonScrollLeftGO.SetActive(selectionGO.activeSelf && selectedAchievementIndex > 0);
        buttonScrollRightGO.SetActive(selectionGO.activeSelf && achievementsList.Count > 1 && selectedAchievementIndex < achievementsList.Count - 1);
        
        var achievementType = achievementsList[selectedAchievementIndex].Type;
        var achievementValue = achievementsList[selectedAchievementIndex].Value;
        var achievementPoints = achievementsList[selectedAchievementIndex].Points;
        cupSprite.spriteName = achievementsList[selectedAchievementIndex].AchievementSpriteName;
        
        // For groups with more than one level, a position suffix is added, such as "  2/3" for the
        // second of three levels.
        var multilevelSuffix = achievementsList.Count > 1 ?
            string.Format("  {0}/{1}", selectedAchievementIndex + 1, achievementsList.Count) : string.Empty;
        achievementNameLabel.text = AchievementExtension.LocalizationKey(achievementType, achievementValue).Localize() + multilevelSuffix;

        // Uses the same matching rule as Init, so the completion state agrees with the index that
        // Init picked.
        var achievement = settings.Profile.AllAchievements
            .FirstOrDefault(a => a.Type == achievementType
                                 && ((achievementValue == null && !a.__isset.value)
                                     || (achievementValue != null && a.Value == achievementValue)));
        var achievementCompleted = achievement != null && achievement.IsCompleted();
        completeMarkGO.SetActive(achievementCompleted);
        lockIconGO.SetActive(!achievementCompleted);
        cupSprite.alpha = achievementCompleted ? 1.0f : 0.5f;

        // Completed achievements use the "descafter" description key, and others use "desc".
        var descriptionKey = achievementCompleted ? "descafter" : "desc";
        achievementDescriptionLabel.text = AchievementExtension.LocalizationKey(achievementType, achievementValue, descriptionKey).Localize();

        achievementPointsLabel.text = "labelAchievementPoints".Localize("+" + achievementPoints);

        achievementProgressLabel.text = string.Empty;
        // Default bar fill when no progress data applies: full if completed, empty otherwise.
        achievementProgressRect.rightAnchor.Set(achievementCompleted ? 1.0f : 0.0f, 0);
        // Only achievements with a positive MaxProgress show a number, which also prevents a
        // division by zero below.
        if (achievement != null && achievement.MaxProgress > 0)
        {
            if (achievementCompleted)
            {
                achievementProgressLabel.text = achievement.MaxProgress.ToString("0");
                achievementProgressRect.rightAnchor.Set(1.0f, 0);
            }
            else
            {
                achievementProgressLabel.text = achievement.Progress.ToString("0");
                // The fill is the fraction of progress, so 3 of 10 sets the right anchor to 0.3.
                achievementProgressRect.rightAnchor.Set((float)achievement.Progress / (float)achievement.MaxProgress, 0);
            }
        }
        // The anchor values take effect only after this refresh.
        achievementProgressRect.UpdateAnchors();
    }

    /// <summary>
    /// Injects dependencies and caches the navigation item, then hides the arrows, lock and mark
    /// and blanks every label and the bar.
    /// </summary>
    private void Reset()
    {
        DependencyInjector.Inject(this);
        
        navigationItem = GetComponent<NGUINavigationItem>();
        
        buttonScrollLeftGO.SetActive(false);
        buttonScrollRightGO.SetActive(false);
        lockIconGO.SetActive(false);
        achievementPointsLabel.text = string.Empty;
        achievementNameLabel.text = string.Empty;
        achievementDescriptionLabel.text = string.Empty;
        achievementProgressLabel.text = string.Empty;
        achievementProgressRect.rightAnchor.Set(0, 0);
        completeMarkGO.SetActive(false);
    }
}
