/*
 * Holds the mechanic screen's tooltip panel references, injects its dependencies in Awake, and
 * lets callers toggle the redo button, hide the panel, or hand the redo button to UI tests.
 */
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

public class MechanicScreenTooltipPanel : MonoBehaviour {
    [Inject] private UIManager uiManager;
    [Inject] private MechanicManager mechanic;

    [Header("Tooltip panel")]
    [SerializeField] private AutoAnimation tooltipPanelShow;
    [SerializeField] private Text tooltipText;
    [SerializeField] private Button tooltipRedoButton;
    [SerializeField] private Text tooltipRedoPriceTxt;

    [Header("Relative params panel")]
    [SerializeField] private BlueprintRelativeParamsPanel relativePanel;

    private bool tooltipPanelShown = false;
    private UnityEngine.Events.UnityAction lastRedoButtonCallback;

    private void Awake() {
        DependencyInjector.Inject(this);
    }

    public void EnableRedoButton(bool interactable) {
        tooltipRedoButton.interactable = interactable;
    }

    public void Hide() {
        tooltipPanelShown = false;
        // Hiding clears the shown flag and puts the show animation at position 0 rather than
        // playing a reverse transition.
        tooltipPanelShow.Sample(0);
    }

    public struct TestSubjects {
        public Button RedoButton;
    }

    public TestSubjects UITest() {
        return new TestSubjects {
            RedoButton = tooltipRedoButton,
        };
    }
}
