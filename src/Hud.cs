/*
 * Base for in-race HUDs: Awake injects dependencies, enabling the object turns on multitouch in
 * the UI input module, disabling turns it off again once the UI manager is initialised, and Show
 * and Hide toggle the object's active state.
 */
using UnityEngine;

public abstract class Hud : MonoBehaviour
{
    [Inject]
    protected UIManager uiManager;

    [SerializeField]
    protected CanvasGroup canvasGroup;

    public bool Shown { get { return gameObject.activeSelf; } }

    protected virtual void Awake()
    {
        DependencyInjector.Inject(this);
    }

    private void OnEnable()
    {
        uiManager.InputModule.Multitouch = true;
    }

    private void OnDisable()
    {
        if (uiManager.IsInitialized)
        {
            uiManager.InputModule.Multitouch = false;
        }
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
