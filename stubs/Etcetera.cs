// Stand-in for the Etcetera plug-in's Android notifications and alerts: the phone's notifications are kept in lists.
using System;
using System.Collections.Generic;
using System.Linq;

public class EtceteraAndroid
{
	public record Notification(int requestCode, DateTime time, string title, string subtitle, string tickerText, string extraData);

	public static List<Notification> notifications = new List<Notification>();
	public static List<string> alerts = new List<string>();

	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode = -1)
	{
		if (requestCode == -1)
			requestCode = notifications.Select(n => n.requestCode).DefaultIfEmpty(0).Max() + 1;
		notifications.RemoveAll(n => n.requestCode == requestCode);
		notifications.Add(new Notification(requestCode, DateTime.Now.AddSeconds(secondsFromNow), title, subtitle, tickerText, extraData));
		Console.WriteLine("Notification " + requestCode + " scheduled in " + secondsFromNow + " s: " + extraData);
		return requestCode;
	}

	public static void cancelNotification(int requestCode)
	{
		if (notifications.RemoveAll(n => n.requestCode == requestCode) > 0)
			Console.WriteLine("Notification " + requestCode + " cancelled");
	}

	public static void checkForNotifications()
	{
		List<Notification> due = notifications.FindAll(n => n.time <= DateTime.Now);
		notifications.RemoveAll(due.Contains);
		foreach (Notification notification in due)
			EtceteraAndroidManager.notificationReceivedEvent?.Invoke(notification.extraData);
	}

	public static void showAlert(string title, string message, string positiveButton)
	{
		alerts.Add(message);
		Console.WriteLine("Alert " + title + ": " + message + " [" + positiveButton + "]");
	}
}

public class EtceteraAndroidManager
{
	public static Action<string> notificationReceivedEvent;
}
