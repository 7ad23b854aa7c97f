/*
 * Schedules local notifications through a Java activity object obtained once at construction, and
 * records each pending one in the player profile so that scheduling an id again replaces the
 * earlier one.
 */
using UnityEngine;

public class AndroidNotificationManager : NotificationManager
{
	private readonly AndroidJavaObject n2OActivity;

	public AndroidNotificationManager()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.cyrevex.internal.NNOActivity");
		n2OActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public override void SendNotification(NotificationId id, string text, int delay)
	{
		// Nothing is scheduled without a loaded profile, a positive delay in seconds and non-empty
		// text.
		if (base.Settings.Profile == null || delay <= 0 || string.IsNullOrEmpty(text))
		{
			return;
		}
		NotificationInfo notificationInfo = new NotificationInfo
		{
			Id = (int)id,
			Start = base.Settings.CurrentServerTimestamp,
			Delay = delay
		};
		RemoveNotification(notificationInfo.Id);
		base.Settings.Profile.PendingNotifications.Add(notificationInfo);
		// Seconds become milliseconds in 64-bit arithmetic, so a delay of 3600 is sent as 3600000.
		n2OActivity.Call("SetNotification", notificationInfo.Id, (long)delay * 1000L, "Nitro Nation", text, 16729156);
	}

	private void RemoveNotification(int id)
	{
		if (base.Settings.Profile != null)
		{
			NotificationInfo notificationInfo = base.Settings.Profile.PendingNotifications.Find((NotificationInfo n) => n.Id == id);
			if (notificationInfo != null)
			{
				base.Settings.Profile.PendingNotifications.Remove(notificationInfo);
				// The Java-side cancel is issued only for ids that the profile lists as pending.
				n2OActivity.Call("CancelNotification", id);
			}
		}
	}
}
