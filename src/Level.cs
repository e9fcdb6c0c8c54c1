/// <summary>
/// One level: where it plays, how many enemies it has and how long it lasts.
/// </summary>
public class Level {

	public int LevelNumber { get; set; }
	/// <summary>Its name is the scene the level plays in.</summary>
	public LevelEnvironment EnviromentType { get; set; }
	public LevelType LevelType { get; set; }
	/// <summary>Seconds to kill all the level's enemies.</summary>
	public int LevelTime { get; set; }
	public int NumberOfEnemies { get; set; }
	public int MaxNumberOfEnemiesAtATime { get; set; }
	public string TargetText { get; set; }
	public int bonus;
}

public enum LevelEnvironment {
	Environment1,
	Environment2,
	Environment3
}

public enum LevelType {
	TimeBased
}
