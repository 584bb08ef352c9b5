public class GSConfig
{
	// Placeholder ids: the real ones come from the game's Play Games console.
	public const string LB_1 = "LB_TOTAL_SCORE";
	public static string[] ACH_LEVEL = {
		"ACH_LEVEL_1", "ACH_LEVEL_2", "ACH_LEVEL_3", "ACH_LEVEL_4", "ACH_LEVEL_5",
		"ACH_LEVEL_6", "ACH_LEVEL_7", "ACH_LEVEL_8", "ACH_LEVEL_9", "ACH_LEVEL_10",
		"ACH_LEVEL_11", "ACH_LEVEL_12", "ACH_LEVEL_13", "ACH_LEVEL_14", "ACH_LEVEL_15"
	};
}
