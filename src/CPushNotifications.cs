/*
 * Sets up OneSignal push and schedules three local Android notifications for a player who stays
 * away: a reminder after 48 hours, a first-letter hint after 72, and the answer to the current
 * level after 120. Each notification uses its hour count as its request code, which is how
 * CancelLocalNotifications removes them. Awake and RemoveLocalNotifications clear pending
 * notifications. HandleLocalNotifications adds a one-shot listener that shows a notification
 * received while the app is running as an alert.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class CPushNotifications : CInteractionBase
{
	public CPushNotifications ()
	{
	
	}

	void Awake()
	{
		string appId = "YOUR_ONESIGNAL_APP_ID";
		string gcmId = "YOUR_GCM_SENDER_ID";

		OneSignal.Init(appId, gcmId);
		RemoveLocalNotifications ();
	}


	public int ScheduleNotification (long secondsFromNow, string body, string action = "", int badgeNumber = 0, string androidNotificationAreaText = "", int requestCode = -1)
	{
		// A value of -1 means no request code was given, so the overload without one is called.
		if(requestCode != -1)
		{
			return EtceteraAndroid.scheduleNotification (secondsFromNow, "Iconic", androidNotificationAreaText, androidNotificationAreaText, body, requestCode); 
		}
		else
		{
			return EtceteraAndroid.scheduleNotification (secondsFromNow, "Iconic", androidNotificationAreaText, androidNotificationAreaText, body); 
		}
	}

	#region android notification functions

	public void HandleLocalNotifications()
	{
		EtceteraAndroidManager.notificationReceivedEvent += receivedLocalNotification;
		Debug.Log("Etcetera: Checking for Android Notifications");
		ClearLocalNotifications();
		CancelLocalNotifications ();
	}

	public void RemoveLocalNotifications()
	{

		ClearLocalNotifications ();
		CancelLocalNotifications ();
	}

	private void CancelLocalNotifications()
	{
		// These codes match the request codes passed by ScheduleIconicLocals.
		EtceteraAndroid.cancelNotification (48);
		EtceteraAndroid.cancelNotification (72);
		EtceteraAndroid.cancelNotification (120);
	}

	private void ClearLocalNotifications()
	{
		EtceteraAndroid.checkForNotifications ();
	}

	public void ScheduleIconicLocals()
	{
		CPlayer player = _GameLogic._Player;
		CLevelDAO leveldata = _GameLogic._GameScreen._LevelData;
		CLevel currentLevel = _GameLogic._GameScreen.GetCurrentLevel();


		//check for next level to unlock
		int nextLevel=player._Progress;
		int totalLevels = leveldata._LevelCount;
		
		// Example: progress 37 with 100 levels gives "Level 37 summons you! 64 more icons to go!",
		// which counts the current level as still remaining.
		string msg = "Level " + nextLevel + " summons you! " + (totalLevels - nextLevel+1 )+" more icons to go!";
		
		string[] findMessage = {"Are you fresh enough to crack the puzzle?",
			"A new day brings a new perspective.",
			"Crack the visual code today."};
		
		// The notification-area text is picked at random from the three lines above each time this
		// runs.
		ScheduleNotification ((48)*60*60, msg, "Open", 1, findMessage[UnityEngine.Random.Range(0, findMessage.Length)], 48);
		
		string levelCategory = "level";
		// Types other than the four listed keep the generic word "level".
		switch(currentLevel.Type.ToLower())
		{
		case "music": levelCategory = "band";break;
		case "movie": levelCategory = "movie";break;
		case "people": levelCategory = "person";break;
		case "series": levelCategory = "series";break;
		}
		
		// Removes runs of non-word characters, so "Star Wars" becomes "StarWars" and the hint
		// letter is 'S'.
		string cleanedString = Regex.Replace(currentLevel.Name, @"\W+", string.Empty);
		string nameLetter = string.Empty;
		if(levelCategory.Equals("people") && !currentLevel.Name.ToLower().StartsWith("tiger") && !currentLevel.Name.ToLower().StartsWith("donald"))
		{
			nameLetter = cleanedString[1].ToString();
		}
		else
		{
			nameLetter = cleanedString[0].ToString();
		}

		string hintText = "To help you with the " + levelCategory + " you are stuck on, here is your clue: it starts with the letter " + nameLetter + ".";
		string hintTitle = "Hint: The puzzle starts with a letter " + nameLetter;
		ScheduleNotification ((72)*60*60, hintText, "Open", 2, hintTitle, 72); 

		string answerText = "Answer to the " + levelCategory + " you are stuck on is: " + currentLevel.Name + ".";
		string answerTitle = "Answer to the puzzle is " + currentLevel.Name;
		ScheduleNotification ((120)*60*60, answerText, "Open", 3, answerTitle, 120); 

	}
	
	private void receivedLocalNotification( string notification )
	{
		Debug.Log( "Etcetera: Got local notification" );
		
		// alert the user if the app is running
		if( !string.IsNullOrEmpty( notification ) )
			EtceteraAndroid.showAlert( "Iconic", notification, "Got It!" );
		
		// The listener removes itself after the first notification, so HandleLocalNotifications
		// must be called again to catch the next one.
		EtceteraAndroidManager.notificationReceivedEvent -= receivedLocalNotification;

	}


	#endregion
}
