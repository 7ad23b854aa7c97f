/*
 * Shows the language choices, lets the player pick one and applies it to the saved options and the
 * localization system. Awake injects dependencies and ticks the toggle for the language already in
 * use. SetLanguage only records a pending choice. ApplyLanguageChange commits that choice, fires
 * the language-change event and then reloads the lobby or closes the profile screen.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class LanguagePage : MonoBehaviour
{
    [Inject]
    private UIManager uiManager;
    [Inject]
    private ApplicationEventDispatcher applicationEventDispatcher;

	[SerializeField] private ProfileScreen profileScreen;
    [SerializeField] private GameObject applyButtonGo;
    [SerializeField] private GameObject[] languageButtons;

    [Header("Specific languages")]
    [SerializeField] private Transform firstColumnRoot;
    [SerializeField] private GameObject thaiLanguageRoot;
    [SerializeField] private Transform persianRoot;

	private Language chosenLanguage;

	private void Awake()
    {
        DependencyInjector.Inject(this);
        
        // Runs after injection, so the toggle matches Options.Language when the page first
        // appears.
        SelectCurrentLanguageCheckBox();
    }

    public void SetLanguage(int language)
    {
        // The UI passes the enum's integer value, so button indices must follow the Language enum
        // order.
        chosenLanguage = (Language) language;
        // The apply button appears only when the pick differs from the current language.
        EnableApplyButtonIfNeeded();
    }

	public void ApplyLanguageChange()
    {
        // The event fires only after both the options and the localization system hold the new
        // language.
        Options.Language = chosenLanguage;

        Localization.Language = Options.Language;
        applicationEventDispatcher.FireOnLanguageChange();

        if (SceneExtensions.IsLobbyScene())
            uiManager.LoadScene(SceneName.Lobby);
        else
            profileScreen.CloseScreen();
    }

    private void SelectCurrentLanguageCheckBox()
    {
        var currentLanguage = Options.Language.ToString();
        for (var i = 0; i < languageButtons.Length; i++)
        {
            // Matches by button GameObject name containing the enum name, and only the first match
            // is ticked.
            var containsCurrentLanguage = languageButtons[i].name.Contains(currentLanguage);
            if (containsCurrentLanguage)
            {
                languageButtons[i].GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                return;
            }
        }
    }

    private void EnableApplyButtonIfNeeded()
    {
        applyButtonGo.SetActive(Options.Language != chosenLanguage);
    }
}
