/*
 * Edits the type, style, minimum car class level, user rank and minimum car potential rank of a
 * team object in place. Each choice is a group of GameObject roots indexed by the enum or rank
 * value. A press toggles a root, and RefreshViewSelection keeps at most one root active and
 * reports its index, which is written to the team, or -1, which clears the matching isset flag.
 * The level and rank handlers call each other: a rank needs a level, and clearing either one
 * presses the other's active root. The potential rank is kept in step between a slider and a click
 * input over 0..1000.
 */
using UnityEngine;
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class TeamRestrictionsSubcontroller : MonoBehaviour
{
  private const int UNDEFINED_SELECTION_INDEX = -1;
  private const int CAR_POTENTIAL_RANK_MAX = 1000;
  [SerializeField] private GameObject[] teamTypeSelectionRoots;
  [SerializeField] private GameObject[] teamStyleSelectionRoots;
  [SerializeField] private GameObject[] userRankSelectionRoots;
  [SerializeField] private GameObject[] carClassLevelSelectionRoots;
  [SerializeField] private UISlider carPointsSlider;
  [SerializeField] private UILabel carPointsLabel;
  [SerializeField] private IntValueInputOnClick carPointsInputOnClick;

  [NonSerialized] private Team team;
  /// <summary>
  /// When false, pressing an active root leaves it active, so a choice can be switched but never
  /// cleared.
  /// </summary>
  private bool allowUnselect;

  public void Init(Team team, bool allowUnselect = true)
  {
    this.team = team;
    this.allowUnselect = allowUnselect;
    //team type
    GameObject selectedTeamTypeRoot = team.__isset.type ?  teamTypeSelectionRoots[(int)team.Type] : null;
    RefreshViewSelection(teamTypeSelectionRoots, selectedTeamTypeRoot);
    //team style
    GameObject selectedTeamStyleRoot = team.__isset.style ?  teamStyleSelectionRoots[(int)team.Style] : null;
    RefreshViewSelection(teamStyleSelectionRoots, selectedTeamStyleRoot);
    //level
    GameObject selectedCarClassLevelRoot = team.MemberRestriction.__isset.minLevel ? 
      carClassLevelSelectionRoots[(int)team.MemberRestriction.MinLevel] : null;
    RefreshViewSelection(carClassLevelSelectionRoots, selectedCarClassLevelRoot);
    //user rank
    GameObject selectedUserRankRoot = team.MemberRestriction.HasUserRank ? 
      userRankSelectionRoots[team.MemberRestriction.UserRank] : null;
    RefreshViewSelection(userRankSelectionRoots, selectedUserRankRoot);
    //member market value points
    carPointsSlider.onChange.Clear();
    carPointsSlider.onChange.Add(new EventDelegate(OnCarPointsSliderValueChanged));
    int minCarPotentialRank = team.MemberRestriction.__isset.minCarPotentialRank ? 
      team.MemberRestriction.MinCarPotentialRank : 0;
    carPointsInputOnClick.Init(minCarPotentialRank, 0, CAR_POTENTIAL_RANK_MAX, 
      OnCarPointsInputOnClickValueChanged);
    RefreshViewCarPoints();
  }

  //type
  public void OnTeamTypePressed(GameObject selectedTeamTypeRoot)
  {
    // Always activates an inactive root, and deactivates an active one only when unselecting is
    // allowed.
    if (!selectedTeamTypeRoot.activeSelf || selectedTeamTypeRoot.activeSelf && allowUnselect)
    {
      selectedTeamTypeRoot.SetActive(!selectedTeamTypeRoot.activeSelf);
    }
    int teamTypeIndex = RefreshViewSelection(teamTypeSelectionRoots, selectedTeamTypeRoot);
    if (teamTypeIndex > UNDEFINED_SELECTION_INDEX)
    {
      team.Type = (TeamType)teamTypeIndex;
    }
    else
    {
      team.__isset.type = false;
    }
  }

  //style
  public void OnTeamStylePressed(GameObject selectedTeamStyleRoot)
  {
    if (!selectedTeamStyleRoot.activeSelf || selectedTeamStyleRoot.activeSelf && allowUnselect)
    {
      selectedTeamStyleRoot.SetActive(!selectedTeamStyleRoot.activeSelf);
    }
    int teamStyleIndex = RefreshViewSelection(teamStyleSelectionRoots, selectedTeamStyleRoot);
    if (teamStyleIndex > UNDEFINED_SELECTION_INDEX)
    {
      team.Style = (TeamStyle)teamStyleIndex;
    }
    else
    {
      team.__isset.style = false;
    }
  }

  //car class level
  public void OnCarClassLevelPressed(GameObject selectedCarClassLevelRoot)
  {
    if (!selectedCarClassLevelRoot.activeSelf || selectedCarClassLevelRoot.activeSelf && allowUnselect)
    {
      selectedCarClassLevelRoot.SetActive(!selectedCarClassLevelRoot.activeSelf);
    }
    // Selecting a level never sets a rank; only clearing the level reaches the rank branch below.
    int carClassLevelIndex = RefreshViewSelection(carClassLevelSelectionRoots, selectedCarClassLevelRoot);
    if (carClassLevelIndex > UNDEFINED_SELECTION_INDEX)
    {
      team.MemberRestriction.MinLevel = (CarClassLevel)carClassLevelIndex;
    }
    else
    {
      // The flag is cleared before pressing the rank root. The rank handler then finds no level
      // and stops, so the two handlers do not recurse again.
      team.MemberRestriction.__isset.minLevel = false;
      if (team.MemberRestriction.HasUserRank && userRankSelectionRoots[team.MemberRestriction.UserRank].activeSelf)
      {
        OnUserRankPressed(userRankSelectionRoots[team.MemberRestriction.UserRank]);
      }
    }
  }
  
  public void OnUserRankPressed(GameObject selectedUserRankRoot)
  {
    if (!selectedUserRankRoot.activeSelf || selectedUserRankRoot.activeSelf && allowUnselect)
    {
      selectedUserRankRoot.SetActive(!selectedUserRankRoot.activeSelf);
    }
    int userRank = RefreshViewSelection(userRankSelectionRoots, selectedUserRankRoot);
    if (userRank > UNDEFINED_SELECTION_INDEX)
    {
      team.MemberRestriction.UserRank = userRank;
      // A rank needs a level, so the first level root, index 0, is pressed to select it when none
      // is set.
      if (!team.MemberRestriction.__isset.minLevel)      
      {
        OnCarClassLevelPressed(carClassLevelSelectionRoots[0]);
      }
    }
    else
    {
      // With unselecting allowed, pressing the active level root clears the level too. Without it,
      // the level is kept and written again.
      team.MemberRestriction.HasUserRank = false;
      if (team.MemberRestriction.__isset.minLevel && 
        carClassLevelSelectionRoots[(int)team.MemberRestriction.MinLevel].activeSelf)
      {
        OnCarClassLevelPressed(carClassLevelSelectionRoots[(int)team.MemberRestriction.MinLevel]);
      }
    }
  }

  //market value points
  private void OnCarPointsSliderValueChanged()
  {
    // The slider's 0..1 value is scaled to 0..1000 and rounded: 0.4235 gives 423.5, which rounds
    // to 424.
    team.MemberRestriction.MinCarPotentialRank = 
      Mathf.RoundToInt(Mathf.Lerp(0, CAR_POTENTIAL_RANK_MAX, carPointsSlider.value));
    RefreshViewCarPoints();
  }

  private void OnCarPointsInputOnClickValueChanged(int carPoints)
  {
    team.MemberRestriction.MinCarPotentialRank = carPoints;
    RefreshViewCarPoints();
  }

  //private
  private int RefreshViewSelection(GameObject[] selectionRoots, GameObject selectedRoot)
  {
    // Example: with roots [A, B, C] and A active, pressing B activates it. The loop then turns A
    // off, B on and C off, and returns 1.
    int selectedRootIndex = UNDEFINED_SELECTION_INDEX;
    for (int i = 0; i < selectionRoots.Length; i++)
    {
      GameObject selectionRoot = selectionRoots[i];
      bool isSelected = selectedRoot == selectionRoot && selectedRoot.activeSelf;
      selectionRoot.SetActive(isSelected);
      if (isSelected)
      {
        selectedRootIndex = i;
      }
    }
    // A null root turns every root off and returns -1, and so does a root not found in the array.
    return selectedRoot != null ? selectedRootIndex : UNDEFINED_SELECTION_INDEX;
  }

  private void RefreshViewCarPoints()
  {
    // InverseLerp clamps, so a value above 1000 fills the slider while the label still shows the
    // real number.
    carPointsSlider.value = Mathf.InverseLerp(0, CAR_POTENTIAL_RANK_MAX, 
      team.MemberRestriction.MinCarPotentialRank);
    carPointsLabel.text = team.MemberRestriction.MinCarPotentialRank.ToString();
  }
}
