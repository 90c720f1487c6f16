/// <summary>
/// The player's progress per location, as the menu loads and saves it.
/// </summary>
[System.Serializable]
public class PlayerData {
	public int[] LevelsCurrent;
	public int[] LevelsEnded;
	public int[] LevelsMax;
	public int Score;
	public int GAMEMODE;
	public int Location;
}
