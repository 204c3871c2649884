using UnityEngine;

public class CGameScreen : CBaseScreen
{
	public TextMesh _CoinsLabel;
	public CLevelDAO _LevelData;

	public void UpdateCoins()
	{
		_CoinsLabel.text = _GameLogic._Player._Coins.ToString();
	}

	public CLevel GetCurrentLevel()
	{
		return _LevelData.GetLevel(_GameLogic._Player._Progress);
	}
}
