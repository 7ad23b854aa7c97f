using System.Collections.Generic;
using EVTELIX;
using UnityEngine;

// Shows short messages one at a time in the UI's ticker; a message asked for while another is
// shown waits until that one closes.
public class TickersManager
{
    [Inject] private UIManager uiManager;
    [Inject] private UIAssetManager uiAssetManager;
    [Inject] private Settings settings;
    [Inject] private PlayerManager playerManager;

    private const string DefaultIcon = "Tickers/Default";
    private const string TeamsIcon = "Tickers/Teams";

    private readonly Queue<KeyValuePair<string, string>> pending = new Queue<KeyValuePair<string, string>>();
    private Ticker ticker;
    private string shownText;

    public void ShowMessage(string localizationKey)
    {
        ShowLocalizedMessage(localizationKey.Localize());
    }

    public void ShowLocalizedMessage(string text)
    {
        Enqueue(DefaultIcon, text);
    }

    public void ShowTeamsMessage(string localizationKey)
    {
        ShowLocalizedTeamsMessage(localizationKey.Localize());
    }

    public void ShowLocalizedTeamsMessage(string text)
    {
        Enqueue(TeamsIcon, text);
    }

    // Takes the next ticker the server left in the profile, shows it and tells the server it was seen.
    public void CheckAndShowNextTicker()
    {
        var profile = settings.Profile;
        if (profile == null)
        {
            return;
        }
        var tickers = profile.Tickers.GetThriftData();
        if (tickers.Count == 0)
        {
            return;
        }
        var next = tickers[0];
        tickers.RemoveAt(0);
        profile.Tickers.Read(tickers);

        var key = next.Type.ToString();
        var text = next.Parameters != null && next.Parameters.Count > 0 ? key.Localize(next.Parameters.ToArray()) : key.Localize();
        ShowLocalizedTeamsMessage(text);
        playerManager.SuppressTickers(new List<EVTELIX.Network.Thrift.Model.Ticker> { next }, null);
    }

    private void Enqueue(string icon, string text)
    {
        // A ticker destroyed while showing (the UI tests make the UI root anew) never reports closing:
        // its message is over.
        if (ticker == null)
        {
            shownText = null;
        }
        if (string.IsNullOrEmpty(text) || text == shownText)
        {
            return;
        }
        foreach (var message in pending)
        {
            if (message.Value == text)
            {
                return;
            }
        }
        pending.Enqueue(new KeyValuePair<string, string>(icon, text));
        if (shownText == null)
        {
            ShowNext();
        }
    }

    private void ShowNext()
    {
        shownText = null;
        if (pending.Count == 0)
        {
            return;
        }
        uiManager.Init();
        var current = uiManager.Ticker;
        if (current == null)
        {
            pending.Clear();
            return;
        }
        if (current != ticker)
        {
            ticker = current;
            ticker.OnClosed += OnTickerClosed;
        }
        var message = pending.Dequeue();
        shownText = message.Value;
        ticker.Show(uiAssetManager.LoadSprite(message.Key, true), message.Value);
    }

    private void OnTickerClosed(Ticker closed)
    {
        if (closed == ticker)
        {
            ShowNext();
        }
    }
}
