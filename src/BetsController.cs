using System;
using UnityEngine;

// The bets panel of the realtime search: it appears once a match is found; calling starts the
// race, a new search asks the screen for a rematch.
public class BetsController : MonoBehaviour
{
    public event Action OnRematch;
    public event Action OnLoadRace;

    private string token;
    private bool isDriftRace;

    public void StartBetsProcess(string token, bool isDriftRace)
    {
        this.token = token;
        this.isDriftRace = isDriftRace;
        gameObject.SetActive(true);
    }

    public void OnCallRacePressed()
    {
        gameObject.SetActive(false);
        if (OnLoadRace != null)
        {
            OnLoadRace();
        }
    }

    public void OnNewSearchPressed()
    {
        gameObject.SetActive(false);
        if (OnRematch != null)
        {
            OnRematch();
        }
    }
}
