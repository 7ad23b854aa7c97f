/*
 * Base view model for team result screens, holding the event, both sides' statistics, whether the
 * player won and a close callback.
 */
using System;

public abstract class VMAbstractTeamResultScreen : ViewModelWithContextAbstract
{
    [NonSerialized]
    public GameEvent gameEvent;
    [NonSerialized]
    public FullPlayerStatistics playerStatistics;
    [NonSerialized]
    public FullStatistics opponentStatistics;

    protected bool Won { get; private set; }

    // onClosed runs once the screen has been closed.
    public void Init(bool won, Action onClosed)
    {
        Won = won;
        // Handlers are added, not replaced, so each call to Init adds another one.
        OnClosed += onClosed;
    }
}
