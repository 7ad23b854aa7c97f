/*
 * Plain data describing an event popup's texts, images and buttons; the nullable Character and
 * UpgradeCategory fields stay null when a popup uses neither.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class EventsPopupConfig
{
    public string Title;
    public string PlainText;
    public string CancelButtonText;
    public bool ShowCancelButton;
    public string ActionButtonText;
    public string Background;
    public string RawImage;
    public bool EnableCrewIcon;
    public CharacterType? Character;
    public UpgradeCategory? UpgradeCategory;
    public List<string> ListText;
    public bool IsTuningPopup;
    public bool IsSuspensionPopup;
}
