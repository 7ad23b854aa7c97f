/*
 * Runs a chain of career dialog messages whose content comes from localization keys built on a
 * prefix. "-character" picks the portrait and speaker, "-message" the text, and "-next" either the
 * prefix of the following message or the name of the single button to show. Next follows the
 * chain, or closes the screen and fires OnCloseCallback. A "joinclan" message adds a clan choice:
 * ChooseClan reads a clan number from the clicked logo and reloads the matching message, and
 * JoinClan stores the clan and moves on in the callback of playerManager.SetClan.
 */
using System;
using EVTELIX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CareerMessageScreen: ScreenController
{
    [Inject]
    readonly ShopFilter shopFilter;
    [Inject]
    readonly UIAssetManager assetManager;
    [Inject]
    readonly PlayerManager playerManager;
    
    [SerializeField]
    Text messageText;
    [SerializeField]
    RawImage characterImage;
    [SerializeField]
    Text charcterNameText;
    [SerializeField]
    GameObject buttonsParent;
    [SerializeField]
    Image clanLogo;

    public Action OnCloseCallback;
    private string nextMessage = null;
    private string currentMessagePrefix;
    private int clan;
    private bool isClanMessage;
    private bool clanselected;
    private GameObject button;

    public void Init(string prefix)
    {
        currentMessagePrefix = prefix;
        InitCharacter();
        InitTextAndButtons();
    }

    void InitCharacter()
    {
        // When the localized character is "clan-member", the player's clan number is appended, so
        // clan 3 gives "clan-member3", and that name picks the portrait.
        string characterName = (currentMessagePrefix + "-character").Localize();

        if ("clan-member".Equals(characterName))
        {
            characterName += settings.Profile.Clan;
        }

        characterImage.texture = assetManager.LoadTexture2D("Characters/" + characterName);
        charcterNameText.text = characterName.Localize();
    }

    void InitTextAndButtons()
    {
        messageText.text = Localization.Get(currentMessagePrefix + "-message");
        string buttonNext = Localization.Get(currentMessagePrefix + "-next");
        // A value with a hyphen is taken as a message prefix and shows only Button-Next; any other
        // value names a button "button-<value>", matched without regard to case.
        if (buttonNext.Contains("-"))
        {
            button = SetOnlyOneChildActive(buttonsParent, "Button-Next");
            nextMessage = buttonNext;
        }
        else
        {
            button = SetOnlyOneChildActive(buttonsParent, "button-" + buttonNext, caseInsensitive: true);
            nextMessage = null;
        }

        // While a clan message is open, the join button stays hidden until a clan is chosen, and
        // back presses are ignored.
        if ("joinclan".Equals(buttonNext.ToLower()))
        {
            buttonsParent.transform.Find("Button-Clans").gameObject.SetActive(true);
            button.SetActive(clanselected);
            isClanMessage = true;
        }
        else
        {
            Selectable selectableButton = button.GetComponent<Selectable>();
            UpdateGamepadSelected(selectableButton);
        }
        // isClanMessage stays true until JoinClan's callback clears it, so the logo also stays on
        // for any messages loaded in between.
        clanLogo.gameObject.SetActive(isClanMessage);
    }

    GameObject SetOnlyOneChildActive(GameObject go, string childName, bool caseInsensitive = false)
    {
        GameObject retObj = null;
        Transform parent = go.transform;

        // Every direct child is switched on or off, active only on a name match; the result is the
        // last match, or null if none matches.
        foreach (Transform child in parent)
        {
            var isMatch = caseInsensitive ? child.name.ToLower().Equals(childName.ToLower()) : child.name.Equals(childName);
            child.gameObject.SetActive(isMatch);
            if( isMatch )
            {
                retObj = child.gameObject;
            }
        }
        return retObj;
    }

    public void Next()
    {
        if (nextMessage != null)
        {
            Init(nextMessage);
        }
        else
        {
            Close();
        }
    }
    public void EndCareer()
    {
        uiManager.LoadScene(SceneName.Lobby);
    }

    public void Shop()
    {
        shopFilter.Reset();
        uiManager.LoadScene(SceneName.Shop);
    }
    public void Profile()
    {
        uiManager.LoadScene<ProfileScreen>(SceneName.Lobby, profileScreen =>
        {
            profileScreen.Init(ProfileScreen.StartingTab.ProfileEditSwitch);
        });
    }

    public void Close()
    {
        CloseScreen(()=>OnCloseCallback.Fire());
    }

    public void ChooseClan(Image clanIconName)
    {
        // Takes the last character before the first hyphen in the sprite name as a one-digit clan
        // number, so "Clanlogo2-big" gives 2. Int32.Parse throws when that character is not a
        // digit.
        string[] clanName = clanIconName.sprite.name.Split('-');
        string clanString = clanName[0];
        clanString = clanString.Substring(clanString.Length - 1);
        clan = Int32.Parse(clanString);
        Init("clan" + clan);
        clanLogo.sprite = assetManager.LoadSpriteFromAtlas("Clanlogo" + clan, "Main");
        clanselected = true;
        // The Init call above reassigned button, so this shows the new message's button.
        button.SetActive(clanselected);
    }

    public void JoinClan()
    {
        if (clanselected)
        {
            // The profile clan is set locally before playerManager.SetClan is called; the
            // follow-up message loads only in its callback.
            settings.Profile.Clan = clan;
            playerManager.SetClan(clan, () =>
            {
                isClanMessage = false;
                Init("2-10-forcedClanJoin2");
            });
        }
    }
    
    public override void OnBackPressed()
    {
        if( !isClanMessage )
        {
            Close();
        }
    }
}
