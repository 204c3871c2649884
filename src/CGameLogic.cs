using UnityEngine;

public class CGameLogic : MonoBehaviour
{
	public CFacebook _Facebook = new CFacebook();
	public float _GameScreenTransition;
	public CPlayer _Player;
	public CPlayerDAO _PlayerDAO;
	public CMenuScreen _MenuScreen;
	public CGameScreen _GameScreen;
	public CFriendsScreen _FriendsScreen;
	public CPlayGameService _PlayGameService;
	public CPushNotifications _PushNotifications;
	public CColorScheme _ColorScheme;

	private CBaseScreen currentScreen;

	void Awake()
	{
		_Player = _PlayerDAO.Load();
		_PlayGameService.Init();
	}

	void Start()
	{
		foreach (CBaseScreen screen in new CBaseScreen[] { _MenuScreen, _GameScreen, _FriendsScreen })
		{
			screen.SetColorScheme(_ColorScheme);
			screen.OnResize();
		}
		_GameScreen.UpdateCoins();
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			SavePlayer();
			if (!_Player._NotificationsDisabled)
			{
				_PushNotifications.ScheduleIconicLocals();
			}
		}
		else
		{
			_PushNotifications.HandleLocalNotifications();
		}
	}

	public void SavePlayer()
	{
		_PlayerDAO.Save(_Player);
	}

	public void FoldOutHorizontal(CBaseScreen screen)
	{
		(currentScreen ?? _MenuScreen).gameObject.SetActive(false);
		screen.gameObject.SetActive(true);
		currentScreen = screen;
	}
}
