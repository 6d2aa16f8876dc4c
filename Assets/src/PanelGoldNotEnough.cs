/*
 * Panel for when gold is short: its get button requests share info, opens the share panel and
 * closes itself, while its close button only closes it, both after a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelGoldNotEnough : AbsPanel {

	private Button m_freeGetBtn;
	private Button m_close;

	private void Awake()
	{
		m_freeGetBtn = transform.Find ("GetBtn").GetComponent<Button> ();
		m_freeGetBtn.onClick.AddListener (OnClickFreeBtn);
		m_close = transform.Find ("Close").GetComponent<Button> ();
		m_close.onClick.AddListener (OnCloseHander);
		init ();
	}

	private void OnCloseHander()
	{
		AudioManager.instance.playSound("click.mp3");
		close (1);
	}

	private void OnClickFreeBtn()
	{
		AudioManager.instance.playSound("click.mp3");
		UINetControl.requestShareInfo();
		GameManager.Instance.uiManager.openPanel (GameManager.Instance.uiManager.PanelShare, 1);
		close (1);
	}
}
