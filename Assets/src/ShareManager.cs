/*
 * Sends a share request through ExternalInterface chosen by account type: guest and QQ share
 * through QQConnectShareText, WX through WXShare. All use the same link and icon, and any other
 * type does nothing.
 */
using UnityEngine;

public class ShareManager {

	public static void share(int accountType,string title,string content){
		if (accountType == AppConst.ACCOUNT_TYPE_GUEST) {
			ExternalInterface.QQConnectShareText (ShareUrl, title, content, "http://cdn.example/web/tank/icon_no_shadow.png");
			return;
		}
		
		if (accountType == AppConst.ACCOUNT_TYPE_QQ) {
			ExternalInterface.QQConnectShareText (ShareUrl, title, content, "http://cdn.example/web/tank/icon_no_shadow.png");
			return;
		}
		
		if (accountType == AppConst.ACCOUNT_TYPE_WX) {
			ExternalInterface.WXShare (ShareUrl,title , content, "http://cdn.example/web/tank/icon_no_shadow.png");
			return;
		}
	}

	public static string ShareUrl{
		get{
			// For example, share id 7 gives the base URL followed by "?sid=7&market=android".
			return GameData.ShareUrl+"?sid="+GameData.ShareId+"&market=android";
		}
	}

}
