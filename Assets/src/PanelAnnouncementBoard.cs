/*
 * Announcement popup whose title and text come from static fields set before it opens. Each
 * instance writes the text only on its first open, and BtnOk calls close(1). IsBlank treats a null
 * or empty Summary as blank.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelAnnouncementBoard : AbsPanel
{
	public static string Title;
	public static string Summary;

	public static bool IsBlank()
	{
		if (Summary != null) {
			return Summary.Length == 0;
		} else {
			return true;
		}
	}

	public PanelAnnouncementBoard()
	{
		
	}

	void Awake()
	{
		init ();
		transform.Find ("BtnOk").GetComponent<Button> ().onClick.AddListener (OnBtnOkClick);
	}

	void OnBtnOkClick()
	{
		close(1);
	}

	private bool m_inited = false;
	public override void open(int animateType)
	{
		base.open (animateType);

		if (m_inited == false) {
			m_inited = true;
			transform.Find ("TextTitle").GetComponent<Text> ().text = Title;
			transform.Find ("TextSummary").GetComponent<Text> ().text = Summary;
		}
	}
}
