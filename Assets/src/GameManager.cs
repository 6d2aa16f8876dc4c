/*
 * Scene entry component: Awake wires the singleton, sibling managers and the two canvas roots, and
 * Start restores saved audio and auto-fire settings, starts login music, opens the opening panels
 * and starts the TG login.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour {
	public static GameManager Instance;
	[HideInInspector]
	public MapManager mapManager;
	[HideInInspector]
	public UIManager uiManager;
	[HideInInspector]
	public Transform ui_overlay;
	[HideInInspector]
	public Transform ui_world;

	void Awake() {
		Instance = this;
		mapManager = this.gameObject.GetComponent<MapManager>();
		uiManager = this.gameObject.GetComponent<UIManager>();

		// Canvases are found by name; if either is missing, reading transform throws.
		ui_overlay = GameObject.Find("Canvas").transform;
		ui_world = GameObject.Find("CanvasWorld").transform;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = AppConst.GameFrameRate;

	
	}

	// Use this for initialization
	void Start () {
		UINetControl.requestShareInfo();

		// Settings are stored as ints: any nonzero value reads as true, and a missing key keeps
		// the default.
		if (LocalData.hasKey(LocalData.MUSIC_BACKGROUND_PLAY))
			GameData.MusicPlay = Convert.ToBoolean(LocalData.getInt(LocalData.MUSIC_BACKGROUND_PLAY));
		if (LocalData.hasKey(LocalData.MUSIC_GAME_PLAY))
			GameData.SoundPlay = Convert.ToBoolean(LocalData.getInt(LocalData.MUSIC_GAME_PLAY));
		if (LocalData.hasKey(LocalData.AUTO_FIRE))
			GameData.AUTO_FIRE = Convert.ToBoolean(LocalData.getInt(LocalData.AUTO_FIRE));
		AudioManager.instance.playLoginSound(AppConst.MUSIC_LOGIN_IN_BACKGROUND);

		// The start panel opens first, then the announcement and sign panels on top when they
		// apply.
		uiManager.openPanel(uiManager.PanelStart, 0);
		if (!PanelAnnouncementBoard.IsBlank()) {
			uiManager.openPanel(uiManager.PanelAnnouncementBoard, 0);
		}
		if (!PanelSign.isSigned) {
			uiManager.openPanel(uiManager.PanelSign, 0);
		}
		ExternalInterface.TGLogin();
	}
}
