/*
 * One skin cell in the shop grid. Assigning skinData fills the name and price text, shows the used
 * marker for state 1 and starts loading the image, while UpdateData refreshes only text and
 * marker. Clicking an owned skin selects it; clicking an unowned one opens the not-enough-gold
 * panel or the buy panel, comparing its price with PanelSkin.curGold. Start climbs the hierarchy,
 * so the cell's grandparent must carry SkinScrollView and that object's parent PanelSkin.
 */
using System.Net.Mime;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;


public class SkinItem : MonoBehaviour
{
	private SkinData m_skinData;

	private Text m_name;
	private Text m_gold;
	private int m_state;

	private SkinScrollView m_skinScrollView;
	private PanelSkin m_panelSkin;

	void Awake()
	{
		transform.FindChild ("used").gameObject.SetActive (false);
		GetComponent<Button> ().onClick.AddListener (onClickSkinItem);
		m_name = transform.FindChild ("TankName").GetComponent<Text>();
		m_gold = transform.FindChild ("buyButton/goldButtonText").GetComponent<Text>();
	}
	void Start()
	{
		GameObject content = this.transform.parent.gameObject.transform.parent.gameObject;
		m_skinScrollView = content.GetComponent<SkinScrollView> ();
		m_panelSkin = content.transform.parent.gameObject.GetComponent<PanelSkin> ();
	}

	private void onClickSkinItem()
	{
        if (m_skinData == null)
        {
            return;
        }
		AudioManager.instance.playSound("click.mp3");
		// m_state is the state copied when data was last assigned; 0 and 1 count as owned.
		if(m_state >= 0)
		{
            // The special skin turns on random mode: it marks itself used, picks a random owned id
            // for GameData.playerSkinId and returns without sending a change request.
            if (m_skinData.id == AppConst.SPECIAL_SKIN_ID)
            {
                m_skinScrollView.IsRandom = true;
                m_skinScrollView.resetUsedImage();
                m_skinScrollView.setShowUsedImage(AppConst.SPECIAL_SKIN_ID);
                GameData.playerSkinId = m_skinScrollView.getOwnRandomId();
                return;
            }
            // A normal pick leaves random mode, moves the used marker and the local skin id at
            // once, then tells the server.
            m_skinScrollView.IsRandom = false;
			m_skinScrollView.setShowUsedImage (m_skinData.id);
			GameData.playerSkinId = m_skinData.id;
			UINetControl.requestChangeSkin(m_skinData.id);
		}
		else
		{
            if (m_panelSkin.curGold < m_skinData.gold)
            {
                GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelGoldNotEnough, 0);
            }
            else
            {
                GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelBuySkin, 0);
                // The buy panel gets its price and id after opening; its buy button later sends
                // this id.
                GameManager.Instance.uiManager.getPanel<PanelBuySkin>(GameManager.Instance.uiManager.PanelBuySkin).update(m_skinData.gold, m_skinData.id);
            }
		}
	}

	public SkinData skinData
	{
		get
		{
			return m_skinData;
		}
		set
		{
			m_skinData = value;
			m_state = m_skinData.state;
			update ();
			UpdateState ();
			// Only this setter loads the image; UpdateData skips the load.
			StartCoroutine (loadTexture ());
		}
	}

	public void UpdateData(SkinData data)
	{
		m_skinData = data;
		m_state = data.state;
		update ();
		UpdateState ();
	}

	public void UpdateState()
	{
		// Reads the shared SkinData's current state rather than m_state, so it reflects changes
		// made to that object elsewhere.
		transform.FindChild ("used").gameObject.SetActive (m_skinData.state==1);
	}

	private void update()
	{
		m_name.text = m_skinData.name;
        // The special skin shows fixed text instead of a price and returns before the alignment is
        // touched.
        if (m_skinData.id == AppConst.SPECIAL_SKIN_ID)
        {
            transform.FindChild("buyButton/goldButtonIcon").gameObject.SetActive(false);
            m_gold.text = "随机出场";
            return;
        }
        if (m_skinData.state >= 0)
        {
            m_gold.text = "已拥有";
            m_gold.alignment = TextAnchor.MiddleCenter;
            transform.FindChild("buyButton/goldButtonIcon").gameObject.SetActive(false);

        }
		else
		{
			m_gold.text = m_skinData.gold + "";
			m_gold.alignment = TextAnchor.MiddleLeft;
			transform.FindChild("buyButton/goldButtonIcon").gameObject.SetActive(true);
			transform.FindChild ("used").gameObject.SetActive (false);
		}
	}

	private IEnumerator loadTexture()
	{
		// Example: a skin value of a loads skin/a.png from StreamingAssets.
		WWW www = new WWW (PathUtils.StreamingAssetsPath + "skin/" + skinData.skin + ".png");
		yield return www;
		if (www.error != null) 
		{
			print (www.error);
		} 
		else 
		{
			Sprite tempSprite=new Sprite();
			tempSprite = Sprite.Create (www.texture, new Rect(0,0,www.texture.width,www.texture.height), new Vector2(0,0));
			transform.FindChild ("TankImage").GetComponent<Image> ().sprite = tempSprite;
		}
	}
}
