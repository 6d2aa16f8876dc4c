/// <summary>
/// Account types as stored in GameData.accountType.
/// </summary>
public class LoginType {
	public const int ACCOUNT = 1;
	public const int WX = 2;
	public const int QQ = 3;
	public const int RENREN = 4;
}
