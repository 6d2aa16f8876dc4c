using UnityEngine;

public class ShareManager {

	public static void share(int accountType,string title,string content){
		if (accountType == 1) {
			ExternalInterface.QQConnectShareText (ShareUrl, title, content, "http://cdn.example/web/tank/icon_no_shadow.png");
			return;
		}
		
		if (accountType == 3) {
			ExternalInterface.QQConnectShareText (ShareUrl, title, content, "http://cdn.example/web/tank/icon_no_shadow.png");
			return;
		}
		
		if (accountType == 2) {
			ExternalInterface.WXShare (ShareUrl,title , content, "http://cdn.example/web/tank/icon_no_shadow.png");
			return;
		}
	}

	public static string ShareUrl{
		get{
			return GameData.ShareUrl+"?sid="+GameData.ShareId+"&market=android";
		}
	}

}
