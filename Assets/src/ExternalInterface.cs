using UnityEngine;

/// <summary>
/// Calls into the Android activity, which hosts the TG, QQ and WeChat SDKs. The answers come back
/// by UnitySendMessage to the NativeCodeCallback object.
/// </summary>
public class ExternalInterface {

	/// <summary>
	/// Scenes reported by TGAnalyze.
	/// </summary>
	public const string TG_ANALYZE_CREATE_ROLE = "createRole";
	public const string TG_ANALYZE_LOGIN_SERVER_BEFORE = "loginServerBefore";
	public const string TG_ANALYZE_LOGIN_SERVER = "loginServer";
	public const string TG_ANALYZE_ENTER_GAME_VIEW = "enterGameView";

	private static void callActivity(string method, params object[] args) {
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call(method, args);
	}

	// Answers TGLoginCallback("uid,token").
	public static void TGLogin() {
		callActivity("TGLogin");
	}

	// Answers TGLoginCallback with the account chosen.
	public static void TGChangeAccount() {
		callActivity("TGChangeAccount");
	}

	// Answers TGLogoutCallback.
	public static void TGLogout() {
		callActivity("TGLogout");
	}

	// Answers TGExitSuccess when the player confirms.
	public static void TGDidExitGame() {
		callActivity("TGDidExitGame");
	}

	// Shows or hides the SDK's floating button.
	public static void TGShowFolatcent() {
		callActivity("TGShowFolatcent");
	}

	public static void TGHideFolatcent() {
		callActivity("TGHideFolatcent");
	}

	// Answers QQConnectLoginResult("1:openid,token,seconds"), or "0" on failure.
	public static void QQConnectLogin() {
		callActivity("QQConnectLogin");
	}

	// Answers WXCode("0<code>"), or a leading non-zero on failure.
	public static void WXLogin() {
		callActivity("WXLogin");
	}

	public static void CopyTextToClipBoard(string text) {
		callActivity("CopyTextToClipBoard", text);
	}

	public static void QQConnectShareText(string url, string title, string content, string imageUrl) {
		callActivity("QQConnectShareText", url, title, content, imageUrl);
	}

	public static void WXShare(string url, string title, string content, string imageUrl) {
		callActivity("WXShare", url, title, content, imageUrl);
	}

	public static void TGAnalyze(string scene, string level, string serverName, string roleID, string roleName, string vipLevel, string roleCreateTime, string extra) {
		callActivity("TGAnalyze", scene, level, serverName, roleID, roleName, vipLevel, roleCreateTime, extra);
	}
}
