/*
 * Plain data holder for one row of an event's racer list. GameEventModel fills it for the player
 * and for each opponent, and Awards stays null when no race award applies.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class GameEventOpponentModel
{
    public bool PassedWin;
    public bool PassedLose;

    public int Position;

    public string Name;
    public string TeamName;
    public TeamLogo Logo;
    public string ClanLogo;
    
    public string CarName;
    
    public string RankIcon;
    
    public string CountryIcon;


    public int RatingLadderPosition;
    public int RatingLadderTimeMs;

    public RaceAwardsModel Awards;

    public int CarId;
    public OpponentComplexity Complexity;
    public int PotentialRank;
}
