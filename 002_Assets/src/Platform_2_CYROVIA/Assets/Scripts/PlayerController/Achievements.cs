/// <summary>
/// Sends achievement steps and unlocks (as 100 percent progress) to Google Play Games, ignoring the
/// results.
/// </summary>
public class Achievements
{
	public static void Increment(string id, int steps)
	{
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(id, steps, (bool success) => {});
	}

	public static void Unlock(string id)
	{
		GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(id, 100.0, (bool success) => {});
	}
}
