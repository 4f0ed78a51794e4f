
/// <summary>
/// One level's settings, set in MainGame.InitializeLevels.
/// </summary>
public class Level
{
	public int LevelNumber { get; set; }
	public LevelEnvironment EnviromentType { get; set; }
	public LevelType LevelType { get; set; }
	public int LevelTime { get; set; }
	public int NumberOfEnemies { get; set; }
	public int MaxNumberOfEnemiesAtATime { get; set; }
	public string TargetText { get; set; }
	public int bonus;
}
