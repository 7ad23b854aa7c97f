using System;
using System.IO;
using System.Net.Sockets;
using Thrift.Transport;

public class ErrorHandler
{
    [Inject]
    private UIManager uiManager;

    public class TooManyScreensException : Exception
    {
        public TooManyScreensException() : base("Too many screens are open.")
        {
        }
    }

    // The message is a localization key shown to the player.
    public class UserMessageException : Exception
    {
        public UserMessageException(string messageKey) : base(messageKey)
        {
        }
    }

    // A failed connection, as opposed to an error the server answered with.
    public static bool IsNetworkError(Exception exception)
    {
        return exception is TTransportException || exception is SocketException
            || exception is IOException || exception is TimeoutException;
    }

    // Shows the error; with a retry the player may run the failed action again or dismiss it.
    public void Handle(Exception exception, Action retry = null)
    {
        Log.Exception(exception);
        var alert = uiManager.Alert;
        var messageKey = exception is ClientServerException || exception is UserMessageException
            ? exception.Message : IsNetworkError(exception) ? "errorNetwork" : "error";
        if (retry == null)
        {
            alert.Error(messageKey);
            return;
        }
        if (alert.Shown)
        {
            alert.gameObject.SetActive(false);
        }
        uiManager.ClearInputLocks();
        alert.Confirm(messageKey, "buttonLabelRetry", retry, "buttonLabelCancel");
    }
}
