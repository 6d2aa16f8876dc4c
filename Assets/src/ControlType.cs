/// <summary>
/// Who drives a tank, as stored in TankData.controlType.
/// </summary>
public class ControlType {
	public const int AI = AppConst.CONTROL_BY_AI;
}
