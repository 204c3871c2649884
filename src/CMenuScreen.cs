public class CMenuScreen : CBaseScreen
{
	public void OnFriendsButton()
	{
		CAudioManager.PlayMenuClick();
		_GameLogic.FoldOutHorizontal(_GameLogic._FriendsScreen);
	}
}
