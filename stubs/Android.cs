// Stand-in for the phone's Java side of Unity's Android player: the activity and the preferences that the earlier Android version of Iconic left on the phone.
using System.Collections.Generic;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	public class UnityPlayerActivity
	{
		public static Dictionary<string, int> preferences = new Dictionary<string, int>();

		public int callGetPref(string packageName)
		{
			return getInt("Level");
		}

		public int getInt(string key)
		{
			return preferences.TryGetValue(key, out int value) ? value : 0;
		}
	}
}
