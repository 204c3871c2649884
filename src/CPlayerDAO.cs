/*
 * Loads and saves the player as a JSON string under the "player" key in PlayerPrefs. When no saved
 * player exists, Load builds default values. If instead the Android activity reports a positive
 * count through "callGetPref", Load migrates coins and level from the activity's stored values.
 * The ISPREFERENCEFETCHED flag is set after a migration so the Android query is skipped on later
 * loads.
 */
using System.Text;
using WPLitJson;
using UnityEngine;

public class CPlayerDAO:MonoBehaviour
{
	int isPreferenceFetched;
	string preferenceFetchedKey = "ISPREFERENCEFETCHED";
	AndroidJavaClass unityPlayer;
	AndroidJavaObject activity;
	/// <summary>
	/// Stays -1 unless the Android query runs, so without that query Load takes the default branch.
	/// </summary>
	int noLevel = -1;

	void LoadPrevPref()
	{
		// GetInt returns 0 when the key is missing, so the query runs until a migration sets the
		// flag to 1.
		isPreferenceFetched	= PlayerPrefs.GetInt (preferenceFetchedKey);
		if(isPreferenceFetched == 0)
		{
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			// This runs before the saved JSON is checked, so it happens on every Load until the
			// flag is set.
			noLevel = activity.Call<int>("callGetPref",Application.bundleIdentifier);

		}	
	}

	public CPlayer Load()
	{
		LoadPrevPref();
		Debug.Log("Loading player");
		CPlayer player;
		string serializedPlayer = PlayerPrefs.GetString("player");
		if (!string.IsNullOrEmpty(serializedPlayer))
		{
			player = JsonMapper.ToObject<CPlayer>(serializedPlayer);
		}
		else{
		
			//check if player hasn't played iconic before
			player = new CPlayer();
			// Migration path: coins and progress come from the activity, and the tutorial and
			// rating prompts are marked as done.
			if(noLevel >0)
			{
				player._Coins = activity.Call<int>("getInt","Money");
				player._Progress = activity.Call<int>("getInt","Level");
				player._FacebookActive = false;
				player._MusicEnabled = true;
				player._FinishedLastLevel = true;
				player._NotificationsDisabled = false;
				player._UpdatePacksUnlocked = 0;
				player._SawTutorial = true;
				player._AdFree = false;
				player._NoAdShown = 0;
				player._NotifyRegistered = false;
				player._EyeUsed = false;
				player._TweetAppDone = false;
				player._FollowDone = false;
				player._LikeDone = false;
				player._RateDone = true;	// to avoid showing this message again
				player._InviteBank = 50;

				//this ensures that preferences are loaded only once
				PlayerPrefs.SetInt(preferenceFetchedKey,1);

			}
			else
			{
				player._Coins = 0;
				// New players begin at level 1 with no coins.
				player._Progress = 1;
				player._FacebookActive = false;
				player._MusicEnabled = true;
				player._FinishedLastLevel = false;
				player._NotificationsDisabled = false;
				player._UpdatePacksUnlocked = 0;
				player._SawTutorial = false;
				player._AdFree = false;
				player._NoAdShown = 0;
				player._NotifyRegistered = false;
				player._EyeUsed = false;
				player._TweetAppDone = false;
				player._FollowDone = false;
				player._LikeDone = false;
				player._RateDone = false;
				player._InviteBank = 50;
			}


		}
		return player;
	}

	public void Save(CPlayer player)
	{
		// The whole object is overwritten on every save, and Load reads it back with
		// JsonMapper.ToObject.
		string serializedPlayer = JsonMapper.ToJson (player);
		Debug.Log ("Serialized player: " + serializedPlayer);
		PlayerPrefs.SetString ("player", serializedPlayer);
    }
}
