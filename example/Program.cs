// Does Unity's part: builds what the game's scene holds, loads it, and passes the taps read from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Program
{
	public static CGameLogic LoadScene(params string[] friendNames)
	{
		GameObject game = new GameObject("GameLogic");
		game.SetActive(false);
		CGameLogic logic = game.AddComponent<CGameLogic>();
		logic._PlayerDAO = game.AddComponent<CPlayerDAO>();
		logic._PlayGameService = game.AddComponent<CPlayGameService>();
		logic._PushNotifications = game.AddComponent<CPushNotifications>();
		logic._PushNotifications._GameLogic = logic;
		CLevelDAO levels = game.AddComponent<CLevelDAO>();
		game.AddComponent<CAudioManager>()._MenuClick = Add<AudioSource>("MenuClick", game.transform);
		logic._ColorScheme = new CColorScheme { _Primary = new Color(0.9f, 0.3f, 0.2f, 1), _PressDown = new Color(0.6f, 0.2f, 0.1f, 1) };
		logic._GameScreenTransition = 800;

		CMenuScreen menu = logic._MenuScreen = Screen<CMenuScreen>("Menu", logic);
		Button<FUIButton>("FRIENDS", menu.transform, menu.gameObject, "OnFriendsButton");
		Button<FUIButton>("ACHIEVEMENTS", menu.transform, game, "ShowAchievements");

		logic._GameScreen = Screen<CGameScreen>("Game", logic);
		logic._GameScreen._CoinsLabel = Add<TextMesh>("Coins", logic._GameScreen.transform);
		logic._GameScreen._LevelData = levels;

		CFriendsScreen friends = logic._FriendsScreen = Screen<CFriendsScreen>("Friends", logic);
		Transform screen = friends.transform;
		friends._BackButton = Button<FUIButton>("BACK", screen, friends.gameObject, "OnBack");
		friends._SelectAllButton = Button<FUIButton>("SELECT ALL", screen, friends.gameObject, "OnSelectAll");
		friends._ScrollviewCamera = Add<Camera>("ScrollviewCamera", screen);
		friends._Scrollview = Add<CScrollview>("Scrollview", screen);
		friends._FriendGrid = Add<FUIEditorGrid>("FriendGrid", screen);
		friends._FriendGrid._CellHeight = 100;
		friends._Stop = Add<Transform>("Stop", friends._FriendGrid.transform).gameObject;
		friends._GridBottom = Add<Transform>("GridBottom", screen).gameObject;
		friends._InviteFriendsButton = Button<FUIButton>("INVITE", screen, friends.gameObject, "OnInviteButton");
		friends._InviteFriendsLabel = friends._InviteFriendsButton._Label;
		friends._MenuLargeCollider = Add<FUIButton>("MenuLargeCollider", screen);

		FUICheckBox row = Button<FUICheckBox>("", null, friends.gameObject, "OnSelect");
		row.gameObject.SetActive(false);
		row._CheckSprite = Add<FUISprite>("Check", row.transform);
		row._CheckSprite.gameObject.SetActive(false);
		CFriendItemGUI item = row.gameObject.AddComponent<CFriendItemGUI>();
		item._Name = row._Label;
		item._Button = item._CheckBox = row;
		friends._FriendPrefab = row.gameObject;

		logic._GameScreen.gameObject.SetActive(false);
		friends.gameObject.SetActive(false);
		if (friendNames.Length > 0)
		{
			logic._Facebook.LogIn(friendNames);
		}
		game.SetActive(true);
		menu.gameObject.SetActive(true);
		return logic;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent);
		return obj.GetComponent<T>() ?? obj.AddComponent<T>();
	}

	static T Screen<T>(string name, CGameLogic logic) where T : CBaseScreen, new()
	{
		T screen = Add<T>(name, null);
		screen._GameLogic = logic;
		return screen;
	}

	static T Button<T>(string text, Transform parent, GameObject target, string message) where T : FUIButton, new()
	{
		TextMesh label = Add<TextMesh>(text, parent);
		label.text = text;
		T button = label.gameObject.AddComponent<T>();
		button._Label = label;
		button._Target = target;
		button._Message = message;
		return button;
	}

	public static void Main(string[] args)
	{
		CGameLogic logic = LoadScene(args);
		CFriendsScreen friends = logic._FriendsScreen;
		Dictionary<string, FUIButton> buttons = new Dictionary<string, FUIButton>
		{
			{ "friends", logic._MenuScreen.transform.GetChild(0).GetComponent<FUIButton>() },
			{ "achievements", logic._MenuScreen.transform.GetChild(1).GetComponent<FUIButton>() },
			{ "all", friends._SelectAllButton },
			{ "invite", friends._InviteFriendsButton },
			{ "back", friends._BackButton },
		};
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ');
			List<FUICheckBox> rows = Children(friends._FriendGrid.transform).Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<FUICheckBox>()).Where(box => box != null).ToList();
			if (words[0] == "pause" || words[0] == "resume")
			{
				logic.gameObject.SendMessage("OnApplicationPause", words[0] == "pause");
			}
			else if (buttons.TryGetValue(words[0], out FUIButton button))
			{
				Tap(button);
			}
			else if (words[0] == "check" && words.Length == 2 && int.TryParse(words[1], out int index) && index >= 0 && index < rows.Count)
			{
				Tap(rows[index]);
			}
			else
			{
				Console.WriteLine("Unknown tap: " + line);
			}
			List<string> texts = new List<string>();
			foreach (CBaseScreen screen in new CBaseScreen[] { logic._MenuScreen, logic._GameScreen, friends })
			{
				Show(screen.transform, texts);
			}
			Console.WriteLine("> " + string.Join(" | ", texts) + " | coins: " + logic._GameScreen._CoinsLabel.text);
		}
		logic.gameObject.SendMessage("OnApplicationPause", true);
	}

	public static void Tap(FUIButton button)
	{
		button.OnPress(true);
		button.OnPress(false);
	}

	public static IEnumerable<Transform> Children(Transform parent)
	{
		return Enumerable.Range(0, parent.childCount).Select(parent.GetChild);
	}

	static void Show(Transform node, List<string> texts)
	{
		if (!node.gameObject.activeSelf)
		{
			return;
		}
		TextMesh text = node.GetComponent<TextMesh>();
		FUIButton button = node.GetComponent<FUIButton>();
		if (text != null)
		{
			string check = button is FUICheckBox box ? (box._Checked ? "[x] " : "[ ] ") : "";
			texts.Add(check + text.text + (button != null && !button._Enabled ? " (disabled)" : ""));
		}
		foreach (Transform child in Children(node))
		{
			Show(child, texts);
		}
	}
}
