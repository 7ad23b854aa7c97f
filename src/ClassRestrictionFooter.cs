/*
 * Footer under a race list that explains a class restriction. Both init methods add one logo per
 * car class tier and set a localized message pair: either the no-license warning or the
 * suitable-car warning.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class ClassRestrictionFooter : MonoBehaviour
{
    [Inject]
    UIAssetManager uiAssetManager;
    [Inject]
    CarAssetManager carAssetManager;

    [SerializeField]
    Text messageStart;
    [SerializeField]
    Text messageEnd;
    [SerializeField]
    Image classSpritePrefab;

    public void InitNoLicenseMessages(List<CarClassTier> tiers)
    {
        InitClassIcons(tiers);

        messageStart.text = "labelStoryRaceWarnLicense1".Localize();
        messageEnd.text = "labelStoryRaceWarnLicense2".Localize();
    }

    public void InitSuitableClasses(List<CarClassTier> tiers)
    {
        InitClassIcons(tiers);

        messageStart.text = "labelStoryRaceWarnOnly".Localize();
        messageEnd.text = "labelStoryRaceWarnCar".Localize();
    }

    void InitClassIcons(IEnumerable<CarClassTier> tiers)
    {
        DependencyInjector.Inject(this);

        classSpritePrefab.gameObject.SetActive(false);
        var siblingIndex = classSpritePrefab.transform.GetSiblingIndex();

        // Each clone is moved to the template's sibling index, which pushes earlier clones after
        // it. Icons added in descending tier and class order therefore display in ascending order,
        // ahead of the template.
        foreach (var tierGroup in tiers.OrderByDescending(t => t.Tier).ThenByDescending(t => t.CarClass))
        {
            var classImage = uiAssetManager.InstantiatePrefab<Image>(classSpritePrefab, classSpritePrefab.transform.parent);
            classImage.transform.SetSiblingIndex(siblingIndex);
            classImage.sprite = carAssetManager.GetClassTierLogo(tierGroup);
        }
    }
}
