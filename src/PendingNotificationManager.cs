/*
 * Keeps pending notifications in the profile while the app runs. When the app suspends, each one
 * is handed to StartNotification with its remaining delay, and on resume they are stopped again.
 * StartNotification and StopNotification are virtual and do nothing here. Timing uses server
 * timestamps, so each delay counts from when SendNotification recorded it.
 */
using System.Collections.Generic;

public class PendingNotificationManager : NotificationManager
{
		protected virtual void StopNotification(int id)
		{
				// NO - OP
		}

		protected virtual void StartNotification(NotificationInfo notificationInfo, int newDelay)
		{
				// NO - OP
		}

		protected override void PostConstruct()
		{
				base.PostConstruct();
				EventDispatcher.OnResume += OnResume;
				EventDispatcher.OnSuspend += OnSuspend;
		}

		public override void Dispose()
		{
				EventDispatcher.OnResume -= OnResume;
				EventDispatcher.OnSuspend -= OnSuspend;
				base.Dispose();
		}

		protected virtual void OnSuspend()
		{
				if (Settings.Profile == null)
						return;

				var notifications = Settings.Profile.PendingNotifications;

				// Iterates backward so RemoveAt does not skip the next entry.
				for (int i = notifications.Count - 1; i >= 0; i--)
				{
						NotificationInfo notificationInfo = notifications[i];
						// Example: with Start 1000, Delay 600 and now 1300, the remaining delay is
						// 300. At now 1600 or later the entry is dropped.
						int newDelay = notificationInfo.Start + notificationInfo.Delay - Settings.CurrentServerTimestamp;

						if (newDelay <= 0)
						{
								notifications.RemoveAt(i);
						}
						else
						{
								StartNotification(notificationInfo, newDelay);
						}
				}
		}

		private void OnResume()
		{
				PausePendingNotifications();
		}

		public override void SendNotification(NotificationId id, string text, int delay)
		{
				if (Settings.Profile == null || delay < 0)
						return;

				NotificationInfo notificationInfo = new NotificationInfo
				{
						Id = (int)id,
						Start = Settings.CurrentServerTimestamp,
						Delay = delay
				};

				// At most one entry per ID is kept, so a repeat send replaces the earlier entry
				// and restarts its timer.
				NotificationInfo info = Settings.Profile.PendingNotifications.Find(n => n.Id == (int)id);
				if (info != null)
				{
						Settings.Profile.PendingNotifications.Remove(info);
				}

				Settings.Profile.PendingNotifications.Add(notificationInfo);
		}

		public override void CancelNotification(NotificationId id)
		{
				if (Settings.Profile == null)
						return;

				// Stops any scheduled notification before removing it from the list.
				StopNotification((int)id);
				NotificationInfo info = Settings.Profile.PendingNotifications.Find(n => n.Id == (int)id);
				if (info != null)
				{
						Settings.Profile.PendingNotifications.Remove(info);
				}
		}

		public override void PausePendingNotifications()
		{
				if (Settings.Profile == null)
						return;

				var notifications = Settings.Profile.PendingNotifications;
				for (int i = 0; i < notifications.Count; i++)
				{
						StopNotification(notifications[i].Id);
				}
		}
}
