/*
 * Wraps Google Play Games sign-in and achievement reporting, and tracks the time of the previous
 * app start. Init and each resume read the stored "lastStart" value into lastStart and write the
 * current time in its place. Achievement requests map an Achievements member to its identifier and
 * report 100% progress, but only after Authenticate has succeeded; unlocks requested while signed
 * out are dropped. UnlockLevelAchievement turns a reached level into milestone, level-pack and
 * next-day achievements. ShowAchievements signs in on demand before opening the platform's
 * achievements UI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GooglePlayGames;


public class CPlayGameService : MonoBehaviour
{
	public enum Achievements
	{
		LevelPack1,
		LevelPack2,
		LevelPack3,
		LevelPack4,
		LevelPack5,
		LevelPack6,
		LevelPack7,
		LevelPack8,
		LevelPack9,
		LevelPack10,
		LevelPack11,
		LevelPack12,
		LevelPack13,
		LevelPack14,
		LevelPack15,
		LevelPack16,
		LevelPack17,
		LevelPack18,
		LevelPack19,
		LevelPack20,
		LevelPack21,
		LevelPack22,
		LevelPack23,
		LevelPack24,
		LevelPack25,
		BabyStep,
		PopCultureExpert,
		MeaningSolver,
		VisualCracker,
		HungryForPuzzles,
		QuickJudgment,
		AhaMoment,
		FreshHead,
		HintHelps,
		AskAFriend,
		IconicEvangelist,
		IconicMissionary
	}

	/// <summary>
	/// authenticating blocks a second sign-in while the first callback is pending. Once
	/// authenticated is set, it stays true for the rest of the run.
	/// </summary>
	private bool authenticated = false;
	private bool authenticating = false;
	/// <summary>
	/// Time of the previous start or resume. It is null when none is stored, or after FreshHead has
	/// been requested.
	/// </summary>
	private DateTime? lastStart;
	
	/// <summary>
	/// Each member of Achievements has exactly one entry here.
	/// </summary>
	private Dictionary<Achievements, string> AchievementIdentifiers = new Dictionary<Achievements, string>
	{
		{Achievements.LevelPack1, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_1"},
		{Achievements.LevelPack2, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_2"},
		{Achievements.LevelPack3, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_3"},
		{Achievements.LevelPack4, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_4"},
		{Achievements.LevelPack5, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_5"},
		{Achievements.LevelPack6, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_6"},
		{Achievements.LevelPack7, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_7"},
		{Achievements.LevelPack8, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_8"},
		{Achievements.LevelPack9, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_9"},
		{Achievements.LevelPack10, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_10"},
		{Achievements.LevelPack11, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_11"},
		{Achievements.LevelPack12, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_12"},
		{Achievements.LevelPack13, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_13"},
		{Achievements.LevelPack14, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_14"},
		{Achievements.LevelPack15, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_15"},
		{Achievements.LevelPack16, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_16"},
		{Achievements.LevelPack17, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_17"},
		{Achievements.LevelPack18, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_18"},
		{Achievements.LevelPack19, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_19"},
		{Achievements.LevelPack20, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_20"},
		{Achievements.LevelPack21, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_21"},
		{Achievements.LevelPack22, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_22"},
		{Achievements.LevelPack23, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_23"},
		{Achievements.LevelPack24, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_24"},
		{Achievements.LevelPack25, "YOUR_ACHIEVEMENT_ID_LEVEL_PACK_25"},
		{Achievements.BabyStep, "YOUR_ACHIEVEMENT_ID_BABY_STEP"},
		{Achievements.PopCultureExpert, "YOUR_ACHIEVEMENT_ID_POP_CULTURE_EXPERT"},
		{Achievements.MeaningSolver, "YOUR_ACHIEVEMENT_ID_MEANING_SOLVER"},
		{Achievements.VisualCracker, "YOUR_ACHIEVEMENT_ID_VISUAL_CRACKER"},
		{Achievements.HungryForPuzzles, "YOUR_ACHIEVEMENT_ID_HUNGRY_FOR_PUZZLES"},
		{Achievements.QuickJudgment, "YOUR_ACHIEVEMENT_ID_QUICK_JUDGMENT"},
		{Achievements.AhaMoment, "YOUR_ACHIEVEMENT_ID_AHA_MOMENT"},
		{Achievements.FreshHead, "YOUR_ACHIEVEMENT_ID_FRESH_HEAD"},
		{Achievements.HintHelps, "YOUR_ACHIEVEMENT_ID_HINT_HELPS"},
		{Achievements.AskAFriend, "YOUR_ACHIEVEMENT_ID_ASK_A_FRIEND"},
		{Achievements.IconicEvangelist, "YOUR_ACHIEVEMENT_ID_EVANGELIST"},
		{Achievements.IconicMissionary, "YOUR_ACHIEVEMENT_ID_MISSIONARY"}
	};

	/// <summary>
	/// Index i holds the pack achievement for level 10 × (i + 1).
	/// </summary>
	List<Achievements> levelPacks = new List<Achievements>()
	{
		Achievements.LevelPack1, Achievements.LevelPack2, Achievements.LevelPack3, Achievements.LevelPack4, Achievements.LevelPack5,
		Achievements.LevelPack6, Achievements.LevelPack7, Achievements.LevelPack8, Achievements.LevelPack9, Achievements.LevelPack10,
		Achievements.LevelPack11, Achievements.LevelPack12, Achievements.LevelPack13, Achievements.LevelPack14, Achievements.LevelPack15,
		Achievements.LevelPack16, Achievements.LevelPack17, Achievements.LevelPack18, Achievements.LevelPack19, Achievements.LevelPack20,
		Achievements.LevelPack21, Achievements.LevelPack22, Achievements.LevelPack23, Achievements.LevelPack24, Achievements.LevelPack25
	};

	/// <summary>
	/// Raised once per completed sign-in attempt, with the final authenticated state.
	/// </summary>
	public event Action<bool> AuthenticationResult;

	#region Common
	public void Init()
	{
		if (Debug.isDebugBuild) {
			PlayGamesPlatform.DebugLogEnabled = true;
		}
		if (PlayerPrefs.HasKey("lastStart")) {
			// The previous start is read before it is overwritten below, so lastStart refers to an
			// earlier session.
			lastStart = DateTime.Parse(PlayerPrefs.GetString("lastStart"));
		}
		PlayerPrefs.SetString("lastStart", DateTime.Now.ToString());
	}
	
	void OnApplicationPause(bool paused) {
		// Only a resume counts as a new start; pausing leaves the stored time alone.
		if (!paused) {
			if (PlayerPrefs.HasKey("lastStart")) {
				lastStart = DateTime.Parse(PlayerPrefs.GetString("lastStart"));
			}
			PlayerPrefs.SetString("lastStart", DateTime.Now.ToString());
		}
	}
	#endregion

	#region Authentication
	void Authenticate() 
	{
		// Repeated calls are ignored both while an attempt is pending and after success, so the
		// callback fires at most once per attempt.
		if (authenticated || authenticating) {
			Debug.LogWarning("Ignoring repeated call to Authenticate().");
			return;
		}
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		
		authenticating = true;
		Social.localUser.Authenticate((bool success) => {
			authenticating = false;
			if (success) {
				Debug.LogWarning("Play Game Services successfully authenticated!");
				authenticated = true;
			} else {
				Debug.LogWarning("Failed to sign in with Google Play Games.");
			}
			// Listeners get false on failure, which lets ShowAchievements skip opening the UI.
			if(AuthenticationResult != null)
				AuthenticationResult(authenticated);
		});
	}

	public bool isAuthenticated()
	{
		return authenticated;
	}
	#endregion

	#region Achievements
	public void UnlockAchievement(Achievements achievement) 
	{	
		// Without sign-in the request is dropped, not queued, so achievements earned while signed
		// out are not reported later by this class.
		if (authenticated) 
		{
			string achievementId = null;
			Debug.Log("CPlayGameService: Unlocking achievement: " + achievement);
			if(AchievementIdentifiers.TryGetValue(achievement, out achievementId))
			{
				// A value of 100 marks the achievement as fully unlocked; the result is only
				// logged.
				Social.ReportProgress(achievementId, 100.0f, (success) => {
					Debug.Log("CPlayGameService: Tried unlocking achievement: " + achievement + " Result:" + success);
				});
			}
		}
	}

	public void UnlockLevelAchievement(int level)
	{
		Debug.Log("CPlayGameService: Unlocking level achievement: " + level);

		switch(level)
		{
			case 2: UnlockAchievement(Achievements.BabyStep);break;
			case 4: UnlockAchievement(Achievements.PopCultureExpert);break;
			case 200: UnlockAchievement(Achievements.MeaningSolver);break;
			case 245: UnlockAchievement(Achievements.VisualCracker);break;
		}

		// Every tenth level maps to a pack. Level 30 gives i = 3 and unlocks levelPacks[2], which
		// is LevelPack3. Levels above 250 give i > 25 and are skipped by the count check.
		if (level % 10 == 0)
		{
			int i = level / 10;
			if(levelPacks.Count >= i)
			{
				UnlockAchievement(levelPacks[i - 1]);
			}
		}
		
		if (lastStart != null) {
			DateTime startTime = (DateTime)lastStart;
			// Fires when the previous start was on the calendar day before today; for example, a
			// last start yesterday at 23:00 and a level finished today at 08:00.
			if (startTime.AddDays(1).Date == DateTime.Today) {
				UnlockAchievement(Achievements.FreshHead);
				// Cleared so FreshHead is requested only once per start or resume.
				lastStart = null;
			}
		}
	}

	public void ShowAchievements()
	{
		if(authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			// The handler is added before signing in so the callback's result reaches it; it opens
			// the UI only on success.
			AuthenticationResult += OnAuthenticationShowAchievements;
			this.Authenticate();
		}
	}

	private void OnAuthenticationShowAchievements(bool done)
	{
		if(done)
			Social.ShowAchievementsUI();
	}
	#endregion
}
