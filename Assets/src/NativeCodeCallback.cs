/*
 * Receives string messages by method name on a GameObject kept across scene loads, and turns QQ,
 * WX and TG login results into GameData fields and follow-up login calls.
 */
using System;
using UnityEngine;

public class NativeCodeCallback : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}

	public void QQConnectLoginResult(string ret) {
		// A leading '0' does nothing. Otherwise the text after the first ':' is
		// 'openid,token,seconds', and expiry is seconds since 1970-1-1 plus the last field, e.g.
		// now 1000 + 7200 = 8200.
		if (ret[0] == '0') {

		} else {
			string value = ret.Split(':')[1];

			string[] values = value.Split(',');
			GameData.qqOpenID = values[0];
			GameData.qqAccessToken = values[1];

			TimeSpan ts= DateTime.Now - DateTime.Parse("1970-1-1");
			double  currentTimeStamp = ts.TotalMilliseconds;
			currentTimeStamp = currentTimeStamp / 1000;

			GameData.qqExpDataTime = currentTimeStamp + Double.Parse(values[2]);


			AccountManager.QQVerifySuccess(GameData.qqOpenID, GameData.qqAccessToken, GameData.qqExpDataTime.ToString());

			HttpManager.Instance.qqGetUserInfo();
		}
	}

	public void QQConnectShareResult(string ret) {
		
	}

	public void WXCode(string ret) {
		// Here a leading '0' means success, the reverse of the QQ result, and the rest of the
		// string is the code.
		if (ret[0] == '0') {
			string code = ret.Substring(1, ret.Length - 1);

			GameData.wxCode = code;
			HttpManager.Instance.wxInitToken();
		} else {
			
		}
	}

	public void KeyboardShow(string value) {
		PanelAccountInfo panel = GameManager.Instance.uiManager.getPanel<PanelAccountInfo>(GameManager.Instance.uiManager.PanelAccountInfo);
		if (panel != null && panel.isActiveAndEnabled) {
			panel.UpdateUIHeight(value);
		}
	}

	public void TGLoginCallback(string value) {
		// Expects 'uid,token'; the display name falls back to guestName.
		string[] values = value.Split(',');
		string uid = values[0];
		string token = values[1];
		GameData.accountType = AppConst.ACCOUNT_TYPE_TG;
		GameData.tgUID = uid;
		GameData.tgName = GameData.guestName;
		GameData.tgToken = token;

		GameNetControl.loginServer();
	}

	public void TGLogoutCallback(string value) {
		GameData.accountType = AppConst.ACCOUNT_TYPE_GUEST;
		HttpManager.Instance.loginGuest();
	}

	public void TGShowExitGameMenu(string stub) {
		GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelExitGame, 0);
	}

	public void TGExitSuccess(string stub) {
		Application.Quit();
	}
}
