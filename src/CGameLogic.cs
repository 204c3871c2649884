using UnityEngine;

public class CGameLogic : MonoBehaviour
{
	public CFacebook _Facebook = new CFacebook();
	public float _GameScreenTransition;
	public CPlayer _Player;
	public CPlayerDAO _PlayerDAO;
	public CMenuScreen _MenuScreen;
	public CGameScreen _GameScreen;
	public CPlayGameService _PlayGameService;

	private CBaseScreen currentScreen;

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
