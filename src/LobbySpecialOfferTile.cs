/*
 * Holds the inspector references for a lobby special offer tile: one root object per offer kind,
 * car details, a blueprint background, background color pairs and a career offer countdown timer.
 * It has no behavior of its own, so code elsewhere must choose which of these objects to activate
 * and fill.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LobbySpecialOfferTile : LobbyTile {
    /// <summary>
    /// Pairs a background color with a grid color, and backgroundColors holds a list of these
    /// pairs.
    /// </summary>
    [Serializable]
    public struct ColorsPair {
        public Color ColorBackground;
        public Color ColorGrid;
    }

    [SerializeField] public GameObject newCarGO;
    [SerializeField] public GameObject monthlyPassGO;
    [SerializeField] public GameObject timedChestGO;
    [SerializeField] public GameObject bpOfferGO;
    [SerializeField] public GameObject premiumOfferGO;
    [SerializeField] public GameObject unityAdGO;
    [SerializeField] public GameObject carDicsountGO;
    [SerializeField] public GameObject firstPurchaseX2GO;

    [SerializeField] public Image backgroundImageCar;
    [SerializeField] public Text carModelName;
    [SerializeField] public Image carClassImage;
    [SerializeField] public RawImage carBrandIcon;
    [SerializeField] public Image upgradeItemImage;
    [SerializeField] public ColorsPair[] backgroundColors;

    [SerializeField] public Image blueprintBackGroundImage;
    [SerializeField] public Image blueprintGridImage;

    [SerializeField] public GameObject careerSpecialOfferGO;
    [SerializeField] public Image careerSpecialOfferCarImage;
    [SerializeField] public Timer careerSpecialOfferTimer;
    [SerializeField] public GameObject careerSpecialOfferTimerGO;
}
