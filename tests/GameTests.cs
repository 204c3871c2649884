using System;
using System.Collections.Generic;
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Social.unlockedAchievements.Clear();
		EtceteraAndroid.notifications.Clear();
		EtceteraAndroid.alerts.Clear();
		EtceteraAndroidManager.notificationReceivedEvent = null;
		UnityPlayerActivity.preferences.Clear();
	}

	static List<CFriendItemGUI> OpenFriends(CGameLogic logic)
	{
		Program.Tap(logic._MenuScreen.transform.GetChild(0).GetComponent<FUIButton>());
		return Program.Children(logic._FriendsScreen._FriendGrid.transform).Select(t => t.GetComponent<CFriendItemGUI>()).Where(row => row != null).ToList();
	}

	[Fact]
	public void InvitingCheckedFriendsPaysCoinsSavesAndHidesTheirRows()
	{
		CGameLogic logic = Program.LoadScene("Zoe", "Adam", "Mia");
		Program.Tap(logic._MenuScreen.transform.GetChild(1).GetComponent<FUIButton>());
		List<CFriendItemGUI> rows = OpenFriends(logic);
		Assert.Equal(new[] { "Adam", "Mia", "Zoe" }, rows.Select(row => row._Name.text));
		Assert.Equal(logic._ColorScheme._Primary, rows[0]._Button._PressColor);
		Assert.Equal(-730, logic._FriendsScreen._InviteFriendsButton.transform.localPosition.y);
		Program.Tap(rows[0]._CheckBox);
		Program.Tap(rows[2]._CheckBox);
		Program.Tap(logic._FriendsScreen._InviteFriendsButton);
		CPlayer saved = logic._PlayerDAO.Load();
		Assert.Equal(new[] { 10, 40 }, new[] { saved._Coins, saved._InviteBank });
		Assert.Equal("10", logic._GameScreen._CoinsLabel.text);
		Assert.Equal(new[] { false, true, false }, rows.Select(row => row.gameObject.activeSelf));
		Assert.Equal(-100, logic._FriendsScreen._Stop.transform.localPosition.y);
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_EVANGELIST" }, Social.unlockedAchievements);
		Program.Tap(logic._FriendsScreen._SelectAllButton);
		Program.Tap(logic._FriendsScreen._InviteFriendsButton);
		Assert.Equal(15, logic._Player._Coins);
	}

	[Fact]
	public void FriendsScreenWithoutFacebookShowsNoRowsAndBackReturnsToMenu()
	{
		CGameLogic logic = Program.LoadScene();
		Assert.Empty(OpenFriends(logic));
		Program.Tap(logic._FriendsScreen._BackButton);
		Assert.True(logic._MenuScreen.gameObject.activeSelf);
		Assert.False(logic._FriendsScreen.gameObject.activeSelf);
	}

	[Fact]
	public void InviteButtonFollowsTheChecksAndSelectAllToggles()
	{
		CGameLogic logic = Program.LoadScene("Zoe", "Adam");
		List<CFriendItemGUI> rows = OpenFriends(logic);
		FUIButton invite = logic._FriendsScreen._InviteFriendsButton;
		FUIButton selectAll = logic._FriendsScreen._SelectAllButton;
		Assert.False(invite._Enabled);
		Program.Tap(rows[0]._CheckBox);
		Program.Tap(rows[1]._CheckBox);
		Program.Tap(rows[0]._CheckBox);
		Assert.True(invite._Enabled);
		Program.Tap(rows[1]._CheckBox);
		Assert.False(invite._Enabled);
		Program.Tap(selectAll);
		Assert.Equal("SELECT NONE", selectAll._Label.text);
		Assert.True(rows.All(row => row._CheckBox._Checked) && invite._Enabled);
		Program.Tap(selectAll);
		Assert.Equal("SELECT ALL", selectAll._Label.text);
		Assert.True(rows.All(row => !row._CheckBox._Checked) && !invite._Enabled);
	}

	[Fact]
	public void InviteBankPaysNothingMoreAtZero()
	{
		CGameLogic logic = Program.LoadScene("Zoe", "Adam", "Mia");
		logic._Player._InviteBank = 5;
		List<CFriendItemGUI> rows = OpenFriends(logic);
		Program.Tap(rows[0]._CheckBox);
		Program.Tap(rows[1]._CheckBox);
		Program.Tap(logic._FriendsScreen._InviteFriendsButton);
		Assert.Equal(new[] { 5, 0 }, new[] { logic._Player._Coins, logic._Player._InviteBank });
		Program.Tap(rows[2]._CheckBox);
		Program.Tap(logic._FriendsScreen._InviteFriendsButton);
		Assert.Equal(5, logic._Player._Coins);
		Assert.False(rows[2].gameObject.activeSelf);
	}

	[Fact]
	public void AchievementsButtonSignsInAndLevelAchievementsAreReportedAfterIt()
	{
		CGameLogic logic = Program.LoadScene();
		logic._PlayGameService.UnlockLevelAchievement(2);
		Assert.Empty(Social.unlockedAchievements);
		Program.Tap(logic._MenuScreen.transform.GetChild(1).GetComponent<FUIButton>());
		Assert.True(logic._PlayGameService.isAuthenticated());
		foreach (int level in new[] { 2, 4, 200, 245, 10, 250 })
		{
			logic._PlayGameService.UnlockLevelAchievement(level);
		}
		Assert.Equal(new[] { "BABY_STEP", "POP_CULTURE_EXPERT", "MEANING_SOLVER", "LEVEL_PACK_20", "VISUAL_CRACKER", "LEVEL_PACK_1", "LEVEL_PACK_25" },
			Social.unlockedAchievements.Select(id => id.Replace("YOUR_ACHIEVEMENT_ID_", "")));
	}

	[Fact]
	public void FreshHeadIsUnlockedOnceWhenTheLastStartWasYesterday()
	{
		PlayerPrefs.SetString("lastStart", DateTime.Now.AddDays(-1).ToString());
		CPlayGameService service = Program.LoadScene()._PlayGameService;
		service.ShowAchievements();
		service.UnlockLevelAchievement(3);
		service.UnlockLevelAchievement(3);
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_FRESH_HEAD" }, Social.unlockedAchievements);
	}

	[Fact]
	public void NewPlayerHasTheDefaultsAndASavedOneLoadsBack()
	{
		CGameLogic logic = Program.LoadScene();
		CPlayer player = logic._Player;
		Assert.Equal(new[] { 0, 1, 50 }, new[] { player._Coins, player._Progress, player._InviteBank });
		Assert.True(player._MusicEnabled && !player._SawTutorial && !player._RateDone);
		player._Coins = 7;
		player._Progress = 3;
		logic.SavePlayer();
		player = Program.LoadScene()._Player;
		Assert.Equal(new[] { 7, 3 }, new[] { player._Coins, player._Progress });
	}

	[Fact]
	public void PlayerIsMovedOverFromTheEarlierVersionsPreferences()
	{
		UnityPlayerActivity.preferences["Money"] = 120;
		UnityPlayerActivity.preferences["Level"] = 12;
		CPlayer player = Program.LoadScene()._Player;
		Assert.Equal(new[] { 120, 12 }, new[] { player._Coins, player._Progress });
		Assert.True(player._SawTutorial && player._RateDone);
		Assert.Equal(1, PlayerPrefs.GetInt("ISPREFERENCEFETCHED"));
	}

	[Fact]
	public void PausingSchedulesTheThreeRemindersForTheCurrentLevel()
	{
		Program.LoadScene().gameObject.SendMessage("OnApplicationPause", true);
		List<EtceteraAndroid.Notification> reminders = EtceteraAndroid.notifications;
		Assert.Equal(new[] { 48, 72, 120 }, reminders.Select(n => n.requestCode));
		Assert.Equal(new[] { 48, 72, 120 }, reminders.Select(n => (int)Math.Round((n.time - DateTime.Now).TotalHours)));
		Assert.Equal("Level 1 summons you! 5 more icons to go!", reminders[0].extraData);
		Assert.EndsWith("starts with the letter S.", reminders[1].extraData);
		Assert.EndsWith("is: Star Wars.", reminders[2].extraData);
	}

	[Fact]
	public void PausingSavesThePlayerAndWithNotificationsDisabledSchedulesNothing()
	{
		CGameLogic logic = Program.LoadScene();
		logic._Player._NotificationsDisabled = true;
		logic.gameObject.SendMessage("OnApplicationPause", true);
		Assert.Empty(EtceteraAndroid.notifications);
		Assert.True(logic._PlayerDAO.Load()._NotificationsDisabled);
	}

	[Fact]
	public void ResumingCancelsTheRemindersAndAlertsAReceivedNotification()
	{
		CGameLogic logic = Program.LoadScene();
		logic.gameObject.SendMessage("OnApplicationPause", true);
		logic._PushNotifications.ScheduleNotification(0, "Come back");
		logic.gameObject.SendMessage("OnApplicationPause", false);
		Assert.Empty(EtceteraAndroid.notifications);
		Assert.Equal(new[] { "Come back" }, EtceteraAndroid.alerts);
	}
}
