/*
 * A tuning footer whose layout is switched between the Planimator states "LowMenu", "LowHide" and
 * "LowAdvanced". When the footer is neither in the menu nor hidden, OverrideBackButton consumes a
 * back press by returning it to the menu and raising OnBackToMenu. Otherwise it returns false so
 * the press is handled elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TuningFooter : MonoBehaviour {
    [SerializeField]
    private Planimator planimator;
    [SerializeField]
    private TuningFooterAdvanced footerAdvanced;
    public TuningFooterAdvanced AdvancedInput
    {
        get
        {
            return footerAdvanced;
        }
    }

    public event Action OnBackToMenu;

    public Button TestdriveBtn;
    public Button StatsBtn;
    public Button PresetsBtn;

    public bool OverrideBackButton()
    {
        if (planimator.IsCurrentState("LowMenu") || planimator.IsCurrentState("LowHide"))
            return false;

        this.OpenMenu();

        if (OnBackToMenu != null) OnBackToMenu();
        return true;
    }

    public void SampleStart()
    {
        this.planimator.Sample("LowHide");
    }

	public void OpenMenu(Action onDone  = null)
    {
        this.planimator.Play("LowMenu", onDone);
    }

    public void Hide(Action onDone = null)
    {
        if (!planimator.IsCurrentState("LowHide"))
            this.planimator.Play("LowHide", onDone);
    }

    public void OpenAdvancedInput(Action onDone = null)
    {
        // If the footer is already in the advanced state, nothing is played and onDone is fired at
        // once.
        if(!planimator.IsCurrentState("LowAdvanced"))
        {
            this.planimator.Play("LowAdvanced", onDone);
        }
        else
        {
            onDone.Fire();
        }
    }
}
