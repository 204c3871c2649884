// Stand-in for the OneSignal push notification plug-in.
using System;

public class OneSignal
{
	public static void Init(string appId, string googleProjectNumber)
	{
		Console.WriteLine("OneSignal: " + appId + " registered for push notifications with sender " + googleProjectNumber);
	}
}
