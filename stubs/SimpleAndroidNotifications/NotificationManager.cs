// Stand-in for the Android notification plugin's scheduler: prints each reminder it would schedule
// and keeps it in a list instead of handing it to Android.
using System.Collections.Generic;

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		public static readonly List<NotificationParams> scheduled = new List<NotificationParams>();

		public static void SendCustom(NotificationParams notificationParams)
		{
			System.Console.WriteLine("reminder " + notificationParams.Id + " in " + notificationParams.Delay.TotalHours + "h: " + notificationParams.Title + " / " + notificationParams.Message);
			scheduled.Add(notificationParams);
		}
	}
}
