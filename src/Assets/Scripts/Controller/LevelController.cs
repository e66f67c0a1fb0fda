/// <summary>
/// Holds the chosen level number in static state, starting at 1.
/// </summary>
public class LevelController
{
	static int currentLevel = 1;

	public static void SetCurrentLevel(int level)
	{
		currentLevel = level;
	}

	public static int GetCurrentLevel()
	{
		return currentLevel;
	}
}
