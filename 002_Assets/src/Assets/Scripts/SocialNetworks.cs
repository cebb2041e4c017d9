/// <summary>
/// Wraps FB calls: Init sets isInitialized once its callback runs; Login reports to
/// MainMenu.LoginCallback.
/// </summary>
public class SocialNetworks
{
	public static bool isInitialized;

	public static void FacebookInit()
	{
		FB.Init(() => { isInitialized = true; });
	}

	public static void FacebookLogin()
	{
		FB.Login("publish_actions", MainMenu.LoginCallback);
	}

	public static void FacebookFeed(int score)
	{
		FB.Feed("I scored " + score + " in CYROVIA!");
	}
}
