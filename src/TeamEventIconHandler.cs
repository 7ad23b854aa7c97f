using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// What a team event asks of the cars: its name, the class icons it admits and, for a brand
/// weekend, the one car model's thumbnail.
/// </summary>
public class TeamEventIconHandler : MonoBehaviour
{
    [Inject]
    private Settings settings;

    [Inject]
    private CarAssetManager carAssetManager;

    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UISprite[] classSprites;

    [SerializeField]
    private UITexture carTexture;

    // A car id of 0 means no car model is required; the classes then show, one icon each, as far
    // as there are sprites for them.
    public void Init(string eventName, List<CarClassTier> requireClasses, int requireCarId)
    {
        DependencyInjector.Inject(this);

        nameLabel.text = eventName;

        bool carRequired = requireCarId > 0 && settings.Cars[requireCarId] != null;
        carTexture.gameObject.SetActive(carRequired);
        if (carRequired)
        {
            carTexture.mainTexture = carAssetManager.GetCarThumbnail(settings.Cars[requireCarId]);
        }

        for (int i = 0; i < classSprites.Length; i++)
        {
            bool shown = !carRequired && requireClasses != null && i < requireClasses.Count;
            classSprites[i].gameObject.SetActive(shown);
            if (shown)
            {
                classSprites[i].spriteName = requireClasses[i].GetIconName();
            }
        }
    }
}
