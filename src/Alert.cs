/*
 * Shows one modal message or confirmation on a CanvasGroup, fading it in on show and out on close.
 * Message sets the text and hides the negative button. Error first deactivates the alert and then
 * calls Message, and Confirm calls Message before storing callbacks and revealing the negative
 * button. Positive and Negative, from the buttons or Escape, both go through Close, which fades
 * out and deactivates the object before firing the chosen callback and OnClosed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(CanvasGroup))]
public class Alert : MonoBehaviour
{

  [Inject]
  private UIManager uiManager;

  [SerializeField]
  private Text message;

  [SerializeField]
  private Text positiveButtonLabel;

  [SerializeField]
  private Text negativeButtonLabel;

  [SerializeField]
  private GameObject negativeButton;

  private Action positiveCallback;

  private Action negativeCallback;

  private CanvasGroup canvasGroup;

  public event Action OnClosed;

  public bool Shown { get { return gameObject.activeSelf; } }

  private void Awake()
  {
    DependencyInjector.Inject(this);
    canvasGroup = GetComponent<CanvasGroup>();
  }

  private void Update()
  {
    // Set every frame, and reset in OnDisable, so NGUI input stays off for as long as the alert is
    // active.
    uiManager.IsNguiInputEnabled = false;
    if (!Input.GetKeyUp(KeyCode.Escape) || !uiManager.IsInputEnabled)
      return;
    // Escape picks Negative when the negative button is visible (a Confirm) and Positive for a
    // plain Message.
    if (negativeButton.activeSelf)
      Negative();
    else
      Positive();
  }

  private void OnDisable()
  {
    uiManager.IsNguiInputEnabled = true;
  }

  public Alert Error(string messageKey, string buttonLabelKey = "buttonLabelOk")
  {
    // Deactivating first means Message never sees an already shown alert, so an error replaces any
    // open alert without the debug-build exception.
    if (gameObject.activeSelf)
      gameObject.SetActive(false);
    Message(messageKey, buttonLabelKey, true);
    uiManager.ClearInputLocks();
    return this;
  }

  public Alert Message(string messageKey, string buttonLabelKey = "buttonLabelOk", bool localizeMessage = true)
  {
    if (gameObject.activeSelf)
    {
      OnClosed = null;
      positiveCallback = null;
      negativeCallback = null;
      if (Debug.isDebugBuild)
        throw new InvalidOperationException("Alert is already shown, check Alert.Shown prior.");
    }
    gameObject.SetActive(true);
    // When the loading overlay is up, the fade waits until the overlay's Hide has finished.
    if (uiManager.Loading.Shown)
      uiManager.Loading.Hide(() => canvasGroup.CrossFadeAlpha(0, 1, 0.2f, 0, null));
    else
      canvasGroup.CrossFadeAlpha(0, 1, 0.2f, 0, null);
    message.text = localizeMessage ? messageKey.Localize() : messageKey;
    positiveButtonLabel.text = buttonLabelKey.Localize();
    negativeButton.SetActive(false);
    return this;
  }

  public Alert Confirm(string messageKey, string buttonPositiveLabel, Action positiveCallback, string buttonNegativeLabel , Action negativeCallback = null)
  {
    Message(messageKey, buttonPositiveLabel, true);
    this.positiveCallback = positiveCallback;
    this.negativeCallback = negativeCallback;
    negativeButton.SetActive(true);
    negativeButtonLabel.text = buttonNegativeLabel.Localize();
    return this;
  }

  public void Positive()
  {
    Close(positiveCallback);
  }

  public void Negative()
  {
    Close(negativeCallback);
  }

  private void Close(Action callback)
  {
    positiveCallback = null;
    negativeCallback = null;
    var inputLock = uiManager.LockInput();
    canvasGroup.CrossFadeAlpha(1, 0, 0.2f, 0, () =>
    {
      gameObject.SetActive(false);
      inputLock.Unlock();
      // OnClosed is copied and cleared before firing, so a handler that opens a new alert and
      // subscribes to OnClosed keeps that subscription.
      var onClosed = OnClosed;
      OnClosed = null;
      callback.Fire();
      onClosed.Fire();
    });
  }
}
