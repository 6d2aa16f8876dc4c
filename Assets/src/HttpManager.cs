/*
 * Keeps a persistent singleton that restores the last account and hands login to
 * GameNetControl.loginServer. waitForNet polls until the device reports reachability. It then
 * picks a path from the account type saved in LocalData. A guest logs in at once, and a QQ token
 * that has not expired first fetches the QQ profile. A WX session whose refresh token is still
 * valid renews its access token and then fetches the WX profile, while expired QQ or WX
 * credentials are wiped and login falls back to guest. Profile results go into GameData and
 * AccountManager, and the static pair Base64-encodes and decodes strings for form fields.
 */
using UnityEngine;  
using UnityEngine.SceneManagement;  
using System.Collections;  
using System.Security.Cryptography;  
using System.Collections.Generic;  
using System.Text;  
using Protocal;

/// <summary>  
/// 网络通信管理器  
/// </summary>  
public class HttpManager : MonoBehaviour {  
	
	/// <summary>
	/// Set in Awake; SceneTrans reaches this object through it to start waitForNet.
	/// </summary>
	public static HttpManager Instance;						//实例  

	/// <summary>
	/// Shown while waitForNet finds no connection and hidden once one appears; it must be assigned
	/// in the scene, since waitForNet calls SetActive on it.
	/// </summary>
	public GameObject PanelNetDisconnected;

	int loginTimes = 1;
	
	void Awake(){  
		Instance = this;
		// Keeps this object and the coroutines it runs alive when SceneTrans loads the next scene.
		DontDestroyOnLoad(gameObject);
	} 

	void Start () {
	}

	/// <summary>
	/// loginGuest and loginQQ make the same call; no account type is passed from here.
	/// </summary>
	public void loginGuest(){
		GameNetControl.loginServer();
	}

	public void loginQQ(){
		GameNetControl.loginServer();
	}

	
	public bool NetAvailable{
		get{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}

	/// <summary>
	/// Callers yield on this coroutine, so login starts only after connectivity returns.
	/// </summary>
	public IEnumerator waitForNet(){

		
		// One wait object is reused for every 0.2 s poll rather than allocated on each loop.
		WaitForSeconds interval = new WaitForSeconds (0.2f);
		
		if (!NetAvailable) {
			PanelNetDisconnected.SetActive (true);
		}
		
		while (true) {
			if (NetAvailable) {
				break;
			}
			yield return interval;
		}
		
		PanelNetDisconnected.SetActive (false);

		int lastAccountType = AppConst.ACCOUNT_TYPE_GUEST;
		GameData.accountType = lastAccountType;
		// With no stored type the guest default stands, so a first launch logs in as guest.
		if (LocalData.hasKey (LocalData.LAST_LOGIN_ACCOUNT_TYPE)) {
			lastAccountType = LocalData.getInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE);
		}

		// A stored type that matches none of the three branches starts no login.
		if (lastAccountType == AppConst.ACCOUNT_TYPE_GUEST) {
			GameNetControl.loginServer();
		} else if (lastAccountType == AppConst.ACCOUNT_TYPE_QQ) {
			GameData.qqAccessToken = LocalData.getString(LocalData.QQ_ACCESS_TOKEN);
			GameData.qqOpenID = LocalData.getString(LocalData.QQ_OPEN_ID);
			// The expiry is stored as a string of seconds since 1970 and must parse as a number,
			// or double.Parse throws.
			GameData.qqExpDataTime = double.Parse(LocalData.getString(LocalData.QQ_EXP_DATE_TIME));

			// A token that expires in the future is reused, and co_qqGetUserInfo calls loginServer
			// itself. Otherwise the QQ keys are deleted and login continues as guest.
			if (GameData.qqExpDataTime > TimeUtil.nowTimeFrom1970InSeconds ()) {
				yield return StartCoroutine (co_qqGetUserInfo ());
			} else {
				GameData.accountType = AppConst.ACCOUNT_TYPE_GUEST;
				LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, AppConst.ACCOUNT_TYPE_GUEST);

				LocalData.deleteKey (LocalData.QQ_ACCESS_TOKEN);
				LocalData.deleteKey (LocalData.QQ_EXP_DATE_TIME);
				LocalData.deleteKey (LocalData.QQ_OPEN_ID);
				GameNetControl.loginServer ();
			}
		} else if (lastAccountType == AppConst.ACCOUNT_TYPE_WX) {
			GameData.wxRefreshExpDateTime = double.Parse(LocalData.getString(LocalData.WX_REFRESH_EXP_TIME));
			// Only the refresh token's expiry is checked here; on this path the access token is
			// renewed by co_wxRefreshToken before use.
			if (TimeUtil.nowTimeFrom1970InSeconds () > GameData.wxRefreshExpDateTime) {
				print ("refreshtoken已过期");
				GameData.accountType = AppConst.ACCOUNT_TYPE_GUEST;
				LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, AppConst.ACCOUNT_TYPE_GUEST);
				
				LocalData.deleteKey (LocalData.WX_ACCESS_TOKEN);
				LocalData.deleteKey (LocalData.WX_EXP_DATE_TIME);
				LocalData.deleteKey (LocalData.WX_OPEN_ID);
				LocalData.deleteKey (LocalData.WX_REFRESH_EXP_TIME);
				LocalData.deleteKey (LocalData.WX_REFRESH_TOKEN);
				GameNetControl.loginServer ();
			} else {
				// These run in sequence because co_wxGetUserInfo builds its URL from
				// GameData.wxAccessToken and wxOpenid when it starts, so it waits for the refresh
				// to finish.
				yield return StartCoroutine (co_wxRefreshToken());
				yield return StartCoroutine (co_wxGetUserInfo());
			}
		}
	}

	IEnumerator co_wxRefreshToken(){

		GameData.wxRefreshToken = LocalData.getString (LocalData.WX_REFRESH_TOKEN);

		string url = "https://api.weixin.qq.com/sns/oauth2/refresh_token?appid=WX_APP_ID&grant_type=refresh_token&refresh_token="+GameData.wxRefreshToken;

		WWW www = new WWW (url);
		
		yield return www;
		
		// Only a successful HTTP response is examined; a transport error ends the coroutine with
		// no further action.
		if (www.error == null) {
			string ret = www.text;
			WXAccessData accessData = JsonUtility.FromJson<WXAccessData>(ret);

			// JsonUtility leaves absent fields at their defaults, so a success body without
			// errcode reads as 0. A null result or a nonzero code restarts authorization through
			// ExternalInterface.WXLogin.
			if (accessData == null || accessData.errcode != 0) {
				WXRefreshTokenErrorData e = JsonUtility.FromJson<WXRefreshTokenErrorData>(ret);

				print("refreshtoken超时，重新授权");
				ExternalInterface.WXLogin();
			} else {
				AccountManager.WXAccessRefreshSuccess (accessData);
			}
		}
	}

	public void wxInitToken(){
		StartCoroutine (co_wxInitToken ());
	}

	/// <summary>
	/// Exchanges GameData.wxCode for access data. An HTTP error falls back to loginServer, and an
	/// errcode response does nothing more.
	/// </summary>
	IEnumerator co_wxInitToken(){
		
		string url = "https://api.weixin.qq.com/sns/oauth2/access_token?appid=WX_APP_ID&secret=WX_APP_SECRET&code="
			+GameData.wxCode+"&grant_type=authorization_code";

		WWW www = new WWW (url);
		
		yield return www;
		
		if (www.error != null) {
			print(www.error);
			GameNetControl.loginServer();
		} else {
			string ret = www.text;
			WXAccessData ad = JsonUtility.FromJson<WXAccessData>(ret);
			if(ad != null && ad.errcode == 0){
				AccountManager.WXAccessRefreshSuccess (ad);
			}
		}
	}

	public void wxGetUserInfo(){
		StartCoroutine (co_wxGetUserInfo ());
	}

	IEnumerator co_wxGetUserInfo(){

		string url = "https://api.weixin.qq.com/sns/userinfo?access_token="+GameData.wxAccessToken+"&openid="+GameData.wxOpenid;

		WWW www = new WWW (url);
		
		yield return www;
		
		if (www.error != null) {
			print(www.error);
			GameNetControl.loginServer();
		} else {
			string ret = www.text;
			WXUserData wxUserData = JsonUtility.FromJson<WXUserData>(ret);
			// Only a profile with a non-empty openid is stored, reported and followed by login;
			// otherwise no login call is made.
			if(wxUserData != null && !string.IsNullOrEmpty(wxUserData.openid)){

				string openId = wxUserData.openid;
				string wxName = wxUserData.nickname;
				string wxFigureUrl = wxUserData.headimgurl;

				GameData.wxOpenid = openId;
				GameData.wxName = wxName;
				GameData.wxFigureUrl = wxFigureUrl;

				AccountManager.getAccountInfoSuccess (AppConst.ACCOUNT_TYPE_WX,GameData.wxName,GameData.wxFigureUrl);

				GameNetControl.loginServer();
			}
		}
	}

	public void qqGetUserInfo(){
		StartCoroutine (co_qqGetUserInfo ());
	}
	
	/// <summary>
	/// Public so that waitForNet can yield on it until the profile request finishes.
	/// </summary>
	public IEnumerator co_qqGetUserInfo(){
		
		string url = "https://graph.qq.com/user/get_user_info?";
		
		url += "access_token="+GameData.qqAccessToken;
		url += "&oauth_consumer_key=QQ_APP_ID";
		url += "&openid="+GameData.qqOpenID;
		
		WWW www = new WWW (url);
		
		yield return www;
		
		if (www.error != null) {
			print(www.error);
			GameNetControl.loginServer();
		} else {
			string ret = www.text;
			QQUserData userData = JsonUtility.FromJson<QQUserData>(ret);
			// A null parse result ends without calling loginServer.
			if(userData != null){
				// A negative ret marks an API error; login still goes ahead, without QQ profile
				// data.
				if(userData.ret <0){
					print(userData.msg);
					GameNetControl.loginServer();
				}else{
					string qqName = userData.nickname;
					string qqFigureUrl = userData.figureurl_qq_1;
					// figureurl_qq_2 is kept in GameData, while figureurl_qq_1 goes to
					// AccountManager.
					string qqFigureUrl_100x100 = userData.figureurl_qq_2;

					GameData.qqFigureUrl_100x100 = qqFigureUrl_100x100;

					AccountManager.getAccountInfoSuccess (AppConst.ACCOUNT_TYPE_QQ,qqName, qqFigureUrl);

					GameNetControl.loginServer();
				}
			}
		}
	}

	/// <summary>
	/// 加密UTF-8字符串
	/// </summary>
	public static string encrypt(string source)
	{
		// Base64 of the UTF-8 bytes, which decrypt reverses; for example "abc" becomes "YWJj".
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(source);
		string encoded = System.Convert.ToBase64String(bytes);
		return encoded;
	}
	
	/// <summary>
	/// 解密为UTF-8字符串
	/// </summary>
	public static string decrypt(string source)
	{
		// Throws FormatException if source is not valid Base64.
		byte[] bytes = System.Convert.FromBase64String(source);
		string decoded = System.Text.Encoding.UTF8.GetString(bytes);
		return decoded;
	}
}  
