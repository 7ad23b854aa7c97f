/*
 * Fills the profile's achievements screen: an overall progress bar, a list of grouped achievement
 * tiles and a list of achievement levels. Tile data is collected in two passes into a dictionary
 * keyed by group id. The first pass covers achievements active in the config. The second covers
 * completed player achievements that the first pass does not show. Related achievement types are
 * merged into shared groups through GetAchievementGroupId, which lazily computes static group ids
 * above every AchievementType value. Each group becomes one ProfileAchievementSubcontroller, and
 * each level matching the profile's level version becomes one
 * ProfileAchievementLevelSubcontroller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ProfileAchievementsController : NguiScreenController
{
    [Inject]
    private AchievementsManager achievements;

    [SerializeField] private UIRect totalProgressBarRect;
    [SerializeField] private UILabel totalProgressLabel;

    [SerializeField] private UniversalList achievementsList;
    [SerializeField] private UniversalList achievementLevelsList;
    [SerializeField] private GameObject gameCenter;
    
    public void ShowGameCenterAchievements()
    {
        achievements.ShowAchievementsUi();
    }

    /// <summary>
    /// The three sections are independent; each clears or sets its own UI.
    /// </summary>
    protected override void OnStart()
    {
        InitProgressBar();
        InitAchievementsList();
        InitAchievementLevelsList();
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }

    private void InitProgressBar()
    {
        var lastLevel = settings.Config.AchievementLevels.Count - 1;
        var finalPoints = settings.Config.AchievementLevels[lastLevel].Points;
        var profilePoints = settings.Profile.AchievementPoints;
        // Overall progress is profile points over the points of the last configured level. For
        // example, 750 of 1000 gives a 0.75 fill and "75%".
        var progress = (float)profilePoints / (float)finalPoints;

        totalProgressBarRect.rightAnchor.Set(progress, 0);
        // The percentage is rounded down, so 0.999 shows as 99%.
        var progressPercent = Mathf.FloorToInt(progress * 100);
        totalProgressLabel.text = progressPercent.ToString("0") + "%";
    }

    /// <summary>
    /// Group ids for merged achievement families, set once by GetAchievementGroupId and shared by
    /// all instances.
    /// </summary>
    private static int achievementCarSecondOfClassGroupId = -1;
    private static int achievementWinningSpreeGroupId = -1;
    private static int achievementCareerStageGroupId = -1;
    private static int achievementCarInGarageGroupId = -1;
    private static int achievementEventWonGroupIdStart = -1;

    private void InitAchievementsList()
    {
        // Maps each group id to its levels in insertion order; each entry becomes one list tile.
        var achievementGroups = new Dictionary<int, List<ProfileAchievementData>>();
        
        // First process active achievements: there might be achievements in game config with empty progress which 
        // are not present in player's achievements list.
        foreach (var achievementType in settings.AchievementConfig.ActiveAchievements)
        {
            var achievementPoints = settings.AchievementConfig.GetAchievementPoints(achievementType);
            if (achievementPoints == null)
                continue;

            FillAchievementData(achievementGroups, achievementType, achievementPoints);
        }
        
        // Now process player's achievements
        foreach (var playerAchievement in settings.Profile.AllAchievements) {
            // If achievement is not complete, it is most likely present in config.
            if (!playerAchievement.IsCompleted())
                continue;
            
            // Only completed achievements that are no longer active in the game config, or special "event won"
            // achievements, are drawn here.
            var currentlyInGameConfig = !settings.AchievementConfig.IsAchievementActive(playerAchievement);
            var eventWonAchievement = IsEventWonAchievement(playerAchievement.Type);
            if (!currentlyInGameConfig && !eventWonAchievement)
                continue;
            
            // Make sure achievement points present in the config. Achievement value will be the key for achievement
            // points, in most cases it will be an index
            var achievementPoints = settings.AchievementConfig.GetAchievementPoints(playerAchievement.Type);
            if (achievementPoints == null || !achievementPoints.ContainsKey(playerAchievement.Value))
                continue;

            // Narrowed to the player's own value, so FillAchievementData adds just that one entry
            // instead of every level of the type.
            achievementPoints = new Dictionary<int, int> { { playerAchievement.Value, achievementPoints[playerAchievement.Value] } };
            // Passing eventWonAchievement flips the unsupported-event filter for event-won entries
            // in this pass.
            FillAchievementData(achievementGroups, playerAchievement.Type, achievementPoints, eventWonAchievement);
        }

        achievementsList.Clear();
        foreach (var achievementGroup in achievementGroups.Values)
        {
            // Each group's list travels as the element's CustomData and is handed to the tile's
            // Init when the element is set up.
            achievementsList.AddElement(true, achievementGroup, item =>
            {
                var subcontroller = item.ItemBehaviour.GetComponent<ProfileAchievementSubcontroller>();
                subcontroller.Init(achievementsList, (List<ProfileAchievementData>) item.CustomData);
            });
        }
        // Alignment is forced before selecting index 0, so the first tile is laid out when
        // selection is applied.
        achievementsList.ForceAlign();
        achievementsList.SelectByIndex(0);
    }

    /// <summary>
    /// Turns each key of achievementPoints into a ProfileAchievementData and appends it to its
    /// group's list, creating the list on first use.
    /// </summary>
    private void FillAchievementData(Dictionary<int, List<ProfileAchievementData>> achievementGroups,
        AchievementType achievementType, Dictionary<int, int> achievementPoints, bool invertUnsupportedEventTypesCheck = false)
    {
        // Keys are sorted so that levels within a group are added in ascending value order.
        var keys = new List<int>(achievementPoints.Keys);
        keys.Sort();
        foreach (var achievementValue in keys)
        {
            // Filter out achievements for unsupported event types
            if (IsEventWonAchievement(achievementType))
            {
                var eventType = (EVTELIX.Network.Thrift.Model.EventType) achievementValue;
                var eventUnsupported = !settings.Config.SupportedEventTypes.Contains(eventType);
                // With the flag false, unsupported event types are skipped. With it true, only
                // unsupported ones pass. A supported, active and completed event-won achievement
                // is therefore added by the config pass but not again by the player pass.
                if (eventUnsupported ^ invertUnsupportedEventTypesCheck)
                    continue;
            }
                            
            var achievementPointsValue = achievementPoints[achievementValue];
            var achievementData = new ProfileAchievementData {
                Type = achievementType,
                Value = achievementValue >= 0 ? (int?) achievementValue : null,
                Points = achievementPointsValue,
                AchievementSpriteName = achievementPointsValue.GetAchievementSprite()
            };
                            
            // Several achievement types can share one group id, so their entries end up in the
            // same tile.
            var groupId = GetAchievementGroupId(achievementData);
            if (!achievementGroups.ContainsKey(groupId))
                achievementGroups.Add(groupId, new List<ProfileAchievementData>());
            achievementGroups[groupId].Add(achievementData);
        }
    }

    private void InitAchievementLevelsList()
    {
        achievementLevelsList.Clear();
        var achievementLevelVersion = settings.Profile.AchievementLevelVersion;
        // Only levels whose Version equals the profile's AchievementLevelVersion are listed.
        foreach (var achievementLevel in settings.Config.AchievementLevels)
        {
            if (achievementLevel.Version != achievementLevelVersion)
                continue;
            
            achievementLevelsList.AddElement(false, achievementLevel, item =>
            {
                var subcontroller = item.ItemBehaviour.GetComponent<ProfileAchievementLevelSubcontroller>();
                subcontroller.Init((AchievementLevel) item.CustomData);
            });
        }
        // The list is moved to the item at the index given by the profile's achievement level.
        achievementLevelsList.ForceSetToItem(settings.Profile.AchievementLevel);
    }

    private static bool groupIdsInitialized;

    /// <summary>
    /// Special families get ids above every enum value, so they cannot collide with the plain ids
    /// returned at the end. For example, if the largest AchievementType value is 40, the
    /// second-of-class group is 41, winning spree 42, career stage 43, car in garage 44, and
    /// event-won groups start at 45.
    /// </summary>
    private static int GetAchievementGroupId(ProfileAchievementData achievementData)
    {
        if (!groupIdsInitialized)
        {
            // Init group ids
            foreach (AchievementType achievementType in Enum.GetValues(typeof(AchievementType)))
            {
                // Tracks the largest enum value plus one, starting from the initial -1.
                var actualGroupId = (int) achievementType + 1;
                if (actualGroupId > achievementCarSecondOfClassGroupId)
                    achievementCarSecondOfClassGroupId = actualGroupId;

            }
            achievementWinningSpreeGroupId = achievementCarSecondOfClassGroupId + 1;
            achievementCareerStageGroupId = achievementCarSecondOfClassGroupId + 2;
            achievementCarInGarageGroupId = achievementCarSecondOfClassGroupId + 3;
            achievementEventWonGroupIdStart = achievementCarSecondOfClassGroupId + 4;
            // Set flag only after all ids calculated!
            groupIdsInitialized = true;
        }

        if (IsCarSecondOfClassAchievement(achievementData.Type))
            return achievementCarSecondOfClassGroupId;

        if (IsEventWinningSpreeAchievement(achievementData.Type))
            return achievementWinningSpreeGroupId;

        if (IsCareerStageAchievement(achievementData.Type))
            return achievementCareerStageGroupId;

        if (IsCarInGarageAchievement(achievementData.Type))
            return achievementCarInGarageGroupId;

        // Each event-won value gets its own group, offset from the start id; a null value maps to
        // the start id.
        if (IsEventWonAchievement(achievementData.Type))
            return achievementEventWonGroupIdStart + (achievementData.Value ?? 0);

        // All other types form one group per type, keyed by the enum's integer value.
        return (int) achievementData.Type;
    }

    /// <summary>
    /// Families are recognised by the enum member's name prefix, so renaming a member changes its
    /// grouping.
    /// </summary>
    private static bool IsEventWonAchievement(AchievementType achievementType)
    {
        return achievementType.ToString().StartsWith("EVENT_WON_");
    }

    private static bool IsCareerStageAchievement(AchievementType achievementType)
    {
        return achievementType.ToString().StartsWith("EVENT_CAREER_STAGE_");
    }

    private static bool IsEventWinningSpreeAchievement(AchievementType achievementType)
    {
        return achievementType.ToString().StartsWith("EVENT_WINNING_SPREE_");
    }

    private static bool IsCarSecondOfClassAchievement(AchievementType achievementType)
    {
        return achievementType.ToString().StartsWith("CAR_SECOND_OF_CLASS_");
    }

    private static bool IsCarInGarageAchievement(AchievementType achievementType)
    {
        return achievementType.ToString().StartsWith("CAR_IN_GARAGE_");
    }
}
