/// <summary>
/// String keys for GlobalEventDispatcher events; listeners and dispatchers must use the same key.
/// The fields are static but not readonly, so assigning one changes the event it names.
/// </summary>
public class EventNames
{
	public static string PLAYER_BORN = "playerborn"; 

	public static string ROUND_START = "roundstart";

	public static string TIME_IS_UP = "timeisup";

	public static string TANK_WEIGHT_CHANGE = "tankweightchange";

	public static string DAILY_BEST_CHANGE = "dailybest";
	public static string HEAD_CHANGE = "headChange";

	public static string MONEY_INFO = "moneyinfo";


	public static string UPDATE_RANK_HEAD_WEIGHT = "updaterankheadweight";
	public static string UPDATE_RANK_HEAD_KILL = "updaterankheadkill";

	public static string UPDATE_RULE_INFO = "updateruleinfo";

}
