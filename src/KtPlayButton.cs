/*
 * Shows or hides the KTPlay button and its new-activity mark by listening to KTPlayManager events.
 * The button is visible only while the panel is interactable and KTPlay is enabled, and the mark
 * follows HasNewActivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class KtPlayButton : MonoBehaviour {
    
    [Inject] private KTPlayManager ktPlayManager;
    
    [SerializeField] private Button button;
    [SerializeField] private GameObject notificationMark;

    private bool panelInteractable = true;

    private void Awake () {
        DependencyInjector.Inject(this);
        // OnDestroy removes these handlers so the manager stops calling into a destroyed button.
        ktPlayManager.OnKtPlayDisappered += UpdateNoticationMark;
        ktPlayManager.OnKtPlayEnabledChanged += UpdateButton;
        button.onClick.AddListener(ktPlayManager.ShowKTPlay);
        UpdateButton();
    }

    public void SetPanelInteractable(bool interactable)
    {
        panelInteractable = interactable;
        UpdateButton();
    }

    private void UpdateButton()
    {
        // Hiding deactivates the whole object, so OnEnable runs when it reappears and refreshes
        // the mark.
        gameObject.SetActive(panelInteractable && ktPlayManager.Enabled);
    }

    private void OnDestroy()
    {
        ktPlayManager.OnKtPlayDisappered -= UpdateNoticationMark;
        ktPlayManager.OnKtPlayEnabledChanged -= UpdateButton;
    }

	private void OnEnable ()
	{
		UpdateNoticationMark();
	}

    private void UpdateNoticationMark()
    {
        notificationMark.gameObject.SetActive(ktPlayManager.HasNewActivity);
    }
}
