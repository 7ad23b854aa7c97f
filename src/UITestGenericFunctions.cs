using System.Collections;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps that several fixtures share: reaching the lobby's pages and checking screens, labels and
/// buttons.
/// </summary>
public class UITestGenericFunctions : UITestWithRaces
{
    protected const string AlertOk = "Alert/Background/Buttons/Button-OK";

    protected Settings settings;
    protected UIManager uiManager;

    [UISetUp]
    public virtual void Init()
    {
        settings = DependencyInjector.Resolve<Settings>();
        uiManager = DependencyInjector.Resolve<UIManager>();
    }

    protected Coroutine LoadLobby()
    {
        return StartCoroutine(LoadLobbyInternal());
    }

    IEnumerator LoadLobbyInternal()
    {
        yield return LoadScene(SceneName.Lobby);
        yield return WaitScreenAppeared<LobbyScreen>();
    }

    /// <summary>
    /// The lobby on its home page, the third of the navigation buttons.
    /// </summary>
    protected Coroutine LoadLobbyHome()
    {
        return StartCoroutine(LoadLobbyPage("NavigationButtons/Button-2"));
    }

    /// <summary>
    /// The lobby on its garage page, the first of the navigation buttons.
    /// </summary>
    protected Coroutine LoadLobbyGarage()
    {
        return StartCoroutine(LoadLobbyPage("NavigationButtons/Button-0"));
    }

    IEnumerator LoadLobbyPage(string navigationButton)
    {
        yield return LoadLobby();
        yield return Press(navigationButton);
    }

    protected Coroutine WaitVisible(string path, bool visible)
    {
        return WaitFor(new ObjectVisible(path, visible));
    }

    protected Coroutine WaitPlanimatorState(Planimator animator, string state)
    {
        return WaitFor(new BoolCondition(() => animator != null && animator.IsCurrentState(state),
            "animation of " + (animator == null ? "<destroyed>" : animator.name) + " to reach state " + state));
    }

    /// <summary>
    /// Waits until the selectable at path is interactable, or is not, as expected.
    /// </summary>
    protected IEnumerator CheckInteractable(string path, bool interactable)
    {
        yield return WaitFor(new ObjectAppeared(path));
        yield return WaitFor(new BoolCondition(() =>
        {
            var go = GameObject.Find(path);
            var selectable = go == null ? null : go.GetComponent<Selectable>();
            return selectable != null && selectable.IsInteractable() == interactable;
        }, path + (interactable ? " to be interactable" : " to be not interactable")));
    }
}
