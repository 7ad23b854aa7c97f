/*
 * Tests the team screens by navigating from the lobby through NavigationButtons/Button-2 and
 * Tile-Team. The screen reached depends on team membership: the search screen before joining,
 * TeamInfoController after JoinToTeam. Helpers pair opening and closing a team's info from the
 * search list. They tell the two screens apart by the top panel, which shows the custom button on
 * search but not on info. Search list entries are addressed by index through
 * GetSearchTeamListElementPath.
 */
using System.Collections;
using System.Collections.Generic;
using EVTELIX;
using UnityEngine;
using UI = UnityEngine.UI;
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;

public class UITestTeams : UITest
{
    private Settings settings;

    /// <summary>
    /// The list container; each entry sits under it as Element- plus a four-digit index.
    /// </summary>
    private static readonly string SearchTeamListObjectPath = "View-SearchTeam/Teams/ListPanel";

    public UITestTeams() { }

    [UISetUp]
    public void Init()
    {
        settings = DependencyInjector.Resolve<Settings>();
    }


    [UITest]
    public IEnumerable TeamCanBeFoundWithTeamSearch()
    {
        //Open TeamSearchController
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();

        // Here the path is expected to land on the search screen, and the first four list entries
        // are then opened and closed one by one.
        yield return Press("NavigationButtons/Button-2");
        yield return Press("Tile-Team");

        //Team Search Controller Appeared
        yield return StartCoroutine(SearchTeamAppeared());

        //Open elements from the TeamSearch one by one
        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(0));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());

        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(1));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());

        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(2));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());

        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(3));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());

        //Open TeamSearch from Lobby by ui button

        yield return PressBack();
        // Back from search returns to the lobby. The same path must then reopen search with its
        // list still usable.
        yield return WaitScreenAppeared<LobbyScreen>();

        yield return Press("NavigationButtons/Button-2");
        yield return Press("Tile-Team");

        //Team Search Controller Appeared
        yield return StartCoroutine(SearchTeamAppeared());

        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(0));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());

        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(1));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());

        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(2));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());

        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(3));
        yield return StartCoroutine(CloseTeamInfoOpenedFromSearchTeam());
    }

    [UITest]
    public IEnumerable TeamCanBeJoined()
    {
        // After JoinToTeam the same navigation opens TeamInfoController directly instead of
        // search.
        yield return StartCoroutine(JoinToTeam(0));

        yield return Press("NavigationButtons/Button-2");
        yield return Press("Tile-Team");
        yield return WaitScreenAppeared<TeamInfoController>();

        yield return PressBack();
        yield return WaitScreenAppeared<LobbyScreen>();
    }

    [UITest]
    public IEnumerable TeamCanBeLeft()
    {
        yield return StartCoroutine(JoinToTeam(0));

        yield return Press("NavigationButtons/Button-2");
        yield return Press("Tile-Team");
        yield return WaitScreenAppeared<TeamInfoController>();

        // The leave button constant comes from the base class and raises an Alert; Button-OK
        // confirms, and the flow ends on the lobby.
        yield return Press(TeamInfoMemberButtonLeaveTeam);
        yield return WaitFor(new ObjectAppeared<Alert>());

        yield return Press("Button-OK");
        yield return WaitScreenAppeared<LobbyScreen>();
    }

    [UITest]
    public IEnumerable CreateTeam()
    {
        yield return LoadScene(SceneName.Lobby);

        //Open TeamSearchController
        yield return Press("NavigationButtons/Button-2");
        yield return Press("Tile-Team");

        yield return StartCoroutine(SearchTeamAppeared());

        //Press createTeam button
        yield return Press("Button-CreateTeam");
        yield return WaitScreenAppeared<TeamCreateController>();

        //fill inputs labels
        SetInputValue("Input-TeamName", "Team Nr999");
        // The inputs are filled without waits. After Button-Create, the create screen must close
        // and the lobby must appear.
        SetInputValue("Input-TeamDescription", "This is a very nice and funny team, becuase it was created automatically");

        //Press Create
        yield return Press("Button-Create");

        yield return WaitScreenDisappeared<TeamCreateController>();
        yield return WaitScreenAppeared<LobbyScreen>();
    }

    string GetSearchTeamListElementPath(int index)
    {
        // Pads the index to at least four digits: index 3 gives ".../ListPanel/Element-0003",
        // while 12345 keeps all five digits.
        return SearchTeamListObjectPath + "/Element-" + index.ToString("0000");
    }

    IEnumerator OpenTeamInfoFromSearchTeam(int index)
    {
        // Each open waits for TeamInfoAppeared, and each close waits for search to appear again,
        // so open and close calls can alternate in sequence.
        yield return Press(GetSearchTeamListElementPath(index));
        yield return StartCoroutine(TeamInfoAppeared());
    }

    IEnumerator CloseTeamInfoOpenedFromSearchTeam()
    {
        yield return StartCoroutine(CloseTeamInfoWithBackButton());
        yield return StartCoroutine(SearchTeamAppeared());
    }


    IEnumerator CloseTeamInfoWithBackButton()
    {
        yield return Press(TopPanelButtonBack);
        yield return WaitScreenDisappeared<TeamInfoController>();
    }

    IEnumerator SearchTeamAppeared()
    {
        yield return WaitScreenAppeared<SearchTeamController>();

        yield return WaitFor(new ObjectAppeared(TopPanelButtonBack));
        yield return WaitFor(new ObjectAppeared(TopPanelButtonCustom));
    }

    IEnumerator TeamInfoAppeared()
    {
        yield return WaitScreenAppeared<TeamInfoController>();

        yield return WaitFor(new ObjectAppeared(TopPanelButtonBack));
        // The custom top-panel button must be gone, which tells the info screen apart from search,
        // where that button is present.
        yield return WaitFor(new ObjectDisappeared(TopPanelButtonCustom));
    }

    IEnumerator JoinToTeam(int index)
    {
        //Open Lobby
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();
        // Waits one more frame after the lobby appears before pressing.
        yield return null;

        //Open TeamSearchController
        yield return Press("NavigationButtons/Button-2");
        yield return Press("Tile-Team");

        yield return StartCoroutine(SearchTeamAppeared());
        //Open TeamInfo
        yield return StartCoroutine(OpenTeamInfoFromSearchTeam(index));

        //press join button
        yield return Press(TeamInfoGuestButtonJoin);

        //Close TeamInfo
        yield return PressBack();
        yield return WaitScreenDisappeared<TeamInfoController>();
        // The first back closes team info onto search; the second returns to the lobby.
        yield return PressBack();
        yield return WaitScreenAppeared<LobbyScreen>();
    }
}
