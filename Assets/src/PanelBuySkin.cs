/*
 * Confirmation panel for buying one skin: update stores the skin id and shows the price, and the
 * buy button sends that stored id to UINetControl.buy and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class PanelBuySkin : AbsPanel {

	private Button m_buyBtn;
	private Text m_text;
	private int m_id;
	private Button m_closeBtn;

	private void Awake()
	{
		m_buyBtn = transform.Find ("BuyBtn").GetComponent<Button> ();
		m_buyBtn.onClick.AddListener (OnBuySkinClick);
		m_text = transform.Find ("ConsumeText").GetComponent<Text> ();
		m_closeBtn = transform.Find ("CloseBtn").GetComponent<Button> ();
		m_closeBtn.onClick.AddListener (OnClickClose);

		init ();
	}

	private void OnBuySkinClick()
	{
		AudioManager.instance.playSound("click.mp3");
		UINetControl.buy(m_id);
	 	close(1);
	}

	public void update(int gold,int id)
	{
		// update has to run before a buy click, because OnBuySkinClick sends whichever id was
		// stored last.
		m_id = id;
		m_text.text = "是否花费" + gold + "枚金币购买？";
	}

	private void OnClickClose()
	{
		AudioManager.instance.playSound("click.mp3");
		close (1);
	}

}
