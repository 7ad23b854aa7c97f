/*
 * Init maps each restriction in an EventRestrictions onto its serialized row. A row shows only
 * when its restriction applies, and then one of its passed or not-passed markers shows along with
 * the restriction's text. The class row gets no text; up to classSprites.Length icons show the
 * required classes instead. Every Restriction row needs its container and both markers assigned in
 * the inspector, because SetRestriction uses them without null checks; only the label may be left
 * empty.
 */
using System;
using UnityEngine;

/// <summary>
/// A weekly event's car restrictions in its briefing: a row for each restriction that applies,
/// with its text and whether the current car passes it.
/// </summary>
public class WeeklyEventBriefingRestrictionsSubview : MonoBehaviour
{
    /// <summary>
    /// Serializable so each row's objects can be wired in the inspector. It is passed by value, and
    /// only the objects it references are changed.
    /// </summary>
    [Serializable]
    private struct Restriction
    {
        public GameObject container;

        public UILabel label;

        public GameObject passedGO;

        public GameObject nonPassedGO;
    }

    [SerializeField]
    private Restriction classRestriction;

    /// <summary>
    /// One sprite for each required-class slot; spare sprites are hidden.
    /// </summary>
    [SerializeField]
    private UISprite[] classSprites;

    [SerializeField]
    private Restriction brandRestriction;

    [SerializeField]
    private Restriction tuningAtelierRestriction;

    [SerializeField]
    private Restriction modelRestriction;

    [SerializeField]
    private Restriction potentialRankRestriction;

    [SerializeField]
    private Restriction powerRestriction;

    [SerializeField]
    private Restriction engineRestriction;

    [SerializeField]
    private Restriction weightRestriction;

    public void Init(EventRestrictions eventRestrictions)
    {
        SetRestriction(classRestriction, eventRestrictions.CarClassRestricted, eventRestrictions.CarClassPassed, string.Empty);
        // One icon for each required class, as far as there are sprites for them.
        for (int i = 0; i < classSprites.Length; i++)
        {
            // Example: with 3 sprites and 2 required classes, sprites 0 and 1 show and sprite 2 is
            // hidden. With 2 sprites and 3 classes, the third class gets no icon.
            bool shown = eventRestrictions.CarClassRestricted && i < eventRestrictions.CarClassesRequired.Length;
            classSprites[i].gameObject.SetActive(shown);
            if (shown)
            {
                classSprites[i].spriteName = eventRestrictions.CarClassesRequired[i].GetIconName();
            }
        }
        SetRestriction(brandRestriction, eventRestrictions.CarBrandRestricted, eventRestrictions.CarBrandPassed, eventRestrictions.CarBrandRestriction);
        SetRestriction(tuningAtelierRestriction, eventRestrictions.TuningAtelierRestricted, eventRestrictions.TuningAtelierPassed, eventRestrictions.TuningAtelierRestriction);
        SetRestriction(modelRestriction, eventRestrictions.CarModelRestricted, eventRestrictions.CarModelPassed, eventRestrictions.CarModelRestriction);
        SetRestriction(potentialRankRestriction, eventRestrictions.CarCPRRestricted, eventRestrictions.CarCPRPassed, eventRestrictions.CarCPRRestriction);
        SetRestriction(powerRestriction, eventRestrictions.CarPowerRestricted, eventRestrictions.CarPowerPassed, eventRestrictions.CarPowerRestriction);
        SetRestriction(engineRestriction, eventRestrictions.CarEngineRestricted, eventRestrictions.CarEnginePassed, eventRestrictions.CarEngineRestriction);
        SetRestriction(weightRestriction, eventRestrictions.CarWeightRestricted, eventRestrictions.CarWeightPassed, eventRestrictions.CarWeightRestriction);
    }

    private static void SetRestriction(Restriction restriction, bool isRestricted, bool isPassed, string text)
    {
        // The container follows isRestricted, so an unrestricted row is hidden whatever its
        // markers are set to.
        restriction.container.SetActive(isRestricted);
        if (!isRestricted)
        {
            return;
        }
        // Exactly one of the two markers is active.
        restriction.passedGO.SetActive(isPassed);
        restriction.nonPassedGO.SetActive(!isPassed);
        if (restriction.label != null)
        {
            restriction.label.text = text;
        }
    }
}
