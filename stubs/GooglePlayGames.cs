// Stand-in for the Google Play Games plug-in: activating it makes it the platform that Social signs in with.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate()
		{
			UnityEngine.Social.Active = new PlayGamesPlatform();
		}
	}
}
