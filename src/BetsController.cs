using System;
using UnityEngine;

// The bets panel of the realtime search: it appears once a match is found; calling starts the
// race, a new search asks the screen for a rematch.
public class BetsController : MonoBehaviour
{
    public event Action OnRematch;
    public event Action OnLoadRace;

    [Inject]
    private RealtimeBetStatus betStatus;

    private string token;
    private bool isDriftRace;

    public void StartBetsProcess(string token, bool isDriftRace)
    {
        DependencyInjector.Inject(this);
        this.token = token;
        this.isDriftRace = isDriftRace;
        gameObject.SetActive(true);
        // A round the player lets run out goes on to the race.
        CancelInvoke("OnCallRacePressed");
        Invoke("OnCallRacePressed", betStatus.TimeoutDuration);
    }

    public void OnCallRacePressed()
    {
        CancelInvoke("OnCallRacePressed");
        gameObject.SetActive(false);
        if (OnLoadRace != null)
        {
            OnLoadRace();
        }
    }

    public void OnNewSearchPressed()
    {
        CancelInvoke("OnCallRacePressed");
        gameObject.SetActive(false);
        if (OnRematch != null)
        {
            OnRematch();
        }
    }
}
