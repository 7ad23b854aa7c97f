/*
 * Holds the UI references for one clan's panel, filled by ClanRaceStandingsController.
 */
using UnityEngine;

public class ClanStatistics : MonoBehaviour
{
    public UISprite column;
    public UILabel labelPercent;
    public UILabel labelClanPointsCoefficient;
    public GameObject selectionFX;
}
