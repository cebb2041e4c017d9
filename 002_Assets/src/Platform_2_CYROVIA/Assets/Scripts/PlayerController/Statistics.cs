/// <summary>
/// Shared high score and game-over count, saved and loaded by GameController.
/// </summary>
public class Statistics
{
	public static int highScore;
	public static int gameOvers;
}
