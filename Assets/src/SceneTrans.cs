/*
 * Drives the loading screen. One coroutine reads local config files from StreamingAssets and the
 * remote announcement, passes each to its parser and advances the bar. It then connects the
 * socket, waits for network and login, and loads the target scene asynchronously. Every step is a
 * yield inside that coroutine, so the steps run strictly in order. A local file that fails to load
 * is logged and skipped. In debug builds it first waits for a button press that can override the
 * server address and the device ID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Collections;


using Protocal;

using ProtoBuf;

public class SceneTrans : MonoBehaviour {

	/// <summary>
	/// Static, so other code can choose the scene loaded at the end; it defaults to Game.
	/// </summary>
	public static string sceneTobeLoad = "Game";

	Image imageBar;
	Text textLoadingInfo;
	Button button;
	InputField input;
	InputField playerID;

	void Awake(){
		// GameObject.Find sees only active objects, so the debug controls are looked up before
		// they are hidden; a missing object makes GetComponent throw.
		button = GameObject.Find("inputButton").GetComponent<Button>();
		input = GameObject.Find("InputServerIP").GetComponent<InputField>();
		playerID = GameObject.Find("InputPlayerID").GetComponent<InputField>();
		if (!AppConst.isDebug) {
			button.gameObject.SetActive (false);
			input.gameObject.SetActive (false);
			playerID.gameObject.SetActive (false);
		} 
		imageBar = GameObject.Find("ImageLoadingBar").GetComponent<Image>();
		textLoadingInfo = GameObject.Find("TextLoadingInfo").GetComponent<Text>();
		if(textLoadingInfo != null){
			textLoadingInfo.text = string.Empty;
		}

		print ("apk check:"+Application.genuine);
		// Default login identity; debug mode may append a player ID to it later.
		GameNetControl.DeviceID = SystemInfo.deviceUniqueIdentifier;
	}

	// Use this for initialization
	void Start () {
		imageBar.fillAmount = 0;

		StartCoroutine (loadSceneGame ());
	}

	IEnumerator loadSceneGame(){
		
		WWW www = new WWW (PathUtils.StreamingAssetsPath+"versions.txt");
		yield return www;
		if(www.error != null){
			print (www.error);
		}else{
			AppConst.Versions = www.text;
		}

			www = new WWW("https://notice.example/gonggao?pid=tg_android");
		yield return www;
		if(www.error == null){
			// An empty body skips parsing and leaves AppConst.SocketAddress and SocketPort
			// untouched.
			if(www.text.Length >0){
				LoginData loginD = JsonUtility.FromJson<LoginData>(www.text);
				if(loginD != null){
						PanelAnnouncementBoard.Title = loginD.gonggao.title;
						PanelAnnouncementBoard.Summary = loginD.gonggao.contents;
						// url must be "host:port"; for example "host:9000" gives address host and
						// port 9000, and a non-numeric port makes int.Parse throw.
						string[] addressPort = loginD.url.Trim().Split(':');
						AppConst.SocketAddress = addressPort[0];
						AppConst.SocketPort = int.Parse(addressPort[1]);
						print ("版本号：" + AppConst.Versions);

				}else{
					print ("server url 获取失败");
					// A body that parses to null quits the app.
					Application.Quit();
				}
			}
		}else{
			print ("无公告:"+www.url);
		}

		showPercent(0.1f);
		www = new WWW(PathUtils.StreamingAssetsPath+"name.txt");
		yield return www;
		
		if(www.error != null){
			print (www.error);
		}else{
			AppConst.initPlayerRandomNames(www.text);
		}

		www = new WWW(PathUtils.StreamingAssetsPath+"city.txt");
		yield return www;
		
		if(www.error != null){
			print (www.error);
		}else{
			CityData.parse(www.text);		
		}

		showPercent(0.2f);
		www = new WWW(PathUtils.StreamingAssetsPath+"ai.txt");
		yield return www;
		if(www.error != null){
			print (www.error);
		}else{
			AIData.parse(www.text);
		}

		showPercent(0.3f);
		www = new WWW(PathUtils.StreamingAssetsPath+"skin.txt");
		yield return www;
		if(www.error != null){
			print (www.error);
		}else{
			SkinData.parse(www.text);
		}

		www = new WWW(PathUtils.StreamingAssetsPath+"signReward.txt");
		yield return www;
		if (www.error != null) {
			print(www.error);
		} else {
			SignRewardData.parse(www.text, this);
		}

		showPercent(0.4f);
		www = new WWW(PathUtils.StreamingAssetsPath+"systemHead.txt");
		yield return www;
		if(www.error != null){
			print (www.error);
		}else{
			HeadData.parse(www.text);
		}

		showPercent(0.5f);

		// count is a float, so the division below is not integer division.
		float count = 0;
		for (int i = 0; i < AppConst.soundNames.Length; i++) {
			string soundName = AppConst.soundNames[i];

			www = new WWW(PathUtils.StreamingAssetsPath+"soundp3/"+soundName);
			yield return www;
			if(www.error != null){
				print (www.error);
			}else{
				AudioManager.instance.add(AppConst.soundNames[i],www.audioClip);
			}
			// Sounds fill 0.7 to 0.8. With 4 sounds, the second gives Lerp(0.7, 0.8, 2/4) = 0.75,
			// shown as 75%. The pre-increment makes the last sound land exactly on 0.8.
			showPercent (Mathf.Lerp (0.7f, 0.8f, ++count / AppConst.soundNames.Length));
		}

		if (AppConst.isDebug) {
			bool confirm = false;
			// The button only sets a flag, and the loop below checks it once per frame.
			button.onClick.AddListener (() => {
				confirm = true;
			});
			while (true) {
				if (confirm) {
					// Blank fields keep the announcement's address and the plain device ID; a
					// player ID is appended so the same device sends a different ID.
					if(input.text != string.Empty){
						string[] addressPort = input.text.Split(':');
						AppConst.SocketAddress = addressPort[0];
						AppConst.SocketPort = int.Parse(addressPort[1]);
					}
					if(playerID.text != string.Empty){	
						GameNetControl.DeviceID = SystemInfo.deviceUniqueIdentifier+playerID.text;
					}
					break;
				}
				yield return null;
			}
		}
		

		// Connect the socket first, then wait for connectivity and login through HttpManager. Each
		// wait polls a flag once per frame and has no timeout.
		NetworkManager.Instance.connet();
		while (true) {
			if (GameNetControl.netSucceed) {
				break;
			}
			yield return null;
		}

        yield return StartCoroutine(HttpManager.Instance.waitForNet());

		while (true) {
			if (GameNetControl.loginSucceed) {
				break;
			}
			yield return null;
		}

		AsyncOperation opration = SceneManager.LoadSceneAsync (sceneTobeLoad);//异步读取场景
		showPercent (0.9f);
		while (true) {		  
			if(opration.isDone)	break;
			// For example, a load progress of 0.5 shows 0.95.
			showPercent (0.9f + 0.1f * opration.progress);
			yield return null;
		}
	}
	
	void showPercent(float percent){
		if (textLoadingInfo != null) {
			// A negative percent shows the bar's current fill as text instead.
			if(percent>=0){
				textLoadingInfo.text = Mathf.Round(percent*100)  +"%";
			}else{
				textLoadingInfo.text = Mathf.Round(imageBar.fillAmount*100)  +"%";
			}
		}
		imageBar.fillAmount = percent;
	}
	
	void OnApplicationFocus(bool focus){
		if (focus) {
		}
	}

	void OnApplicationPause(bool pause){
		if (pause) {
			// Writes PlayerPrefs when the app goes to the background, since it may be killed
			// without quitting normally.
			PlayerPrefs.Save();
		} else {
		}
	}
}
