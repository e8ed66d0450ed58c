public class GameData
{
	public static GameData instance = new GameData();

	// The highest level opened; the game's progress sets it.
	public int openedLevel = 1;

	public int GetOpendedLevel()
	{
		return openedLevel;
	}
}
