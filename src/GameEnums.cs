/// <summary>
/// Holds a single string constant, TotalUnlockedLevs, whose value is "LevelUnlock".
/// </summary>
public class GameEnums
{
	public const string TotalUnlockedLevs = "LevelUnlock";
}
