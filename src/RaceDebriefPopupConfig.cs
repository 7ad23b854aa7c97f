using System;

/// <summary>
/// A tip shown after a lost career race: its localized texts, the label of its main button and
/// what the buttons do. The lowest Priority is shown first.
/// </summary>
public class RaceDebriefPopupConfig
{
    public int Priority;
    public string TitleKey;
    public string MessageKey;
    public string PrimaryButtonKey;
    public Action OnPrimaryButtonPressed;
    public Action OnAdditionalButtonPressed;
}
