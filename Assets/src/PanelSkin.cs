/*
 * Skin shop panel that holds the skin table from SkinData, sets each entry's state from
 * SkinDataProto arrays, and hands owned and unowned subsets to a SkinScrollView. Opening the panel
 * reads GameData.money, selects the owned tab and calls requestShopInfo; updateSkin builds the
 * owned cells on its first call and refreshes them on later ones. Unowned cells are only created
 * the first time TabBtn1 turns on. The gold shown is kept in m_curGold, set on open and on
 * MONEY_INFO events, and SkinItem reads it through curGold to choose between the buy and
 * not-enough panels.
 */
using UnityEngine;
using com.belrario.tank.protobuf;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class PanelSkin : AbsPanel
{
	public GameObject m_scrollView;
	public SkinScrollView m_skinScrollView;
	private Text m_goldtxt;
	private int m_curGold;
	private Toggle m_tabBtn1;
	private Toggle m_tabBtn2;

	/// <summary>
	/// Holds the same list object that getSkinDataList returns, so state written here is seen
	/// through every SkinData reference, including those held by cells.
	/// </summary>
	private List<SkinData> m_dataList=new List<SkinData>();
	private Button m_BtnShare;

    private static Dictionary<string, int> cd;

	void Awake()
	{
		// init runs before the lookups below, which use m_btnClose.
		init ();

		// The prefab reference is replaced by its clone, parented under this panel without keeping
		// world position.
		m_scrollView = Instantiate(m_scrollView) as GameObject;
		m_scrollView.transform.SetParent (transform,false);
		m_skinScrollView=m_scrollView.GetComponent<SkinScrollView>();
        // The clone was appended as the last child; moving a button to its index pushes the clone
        // down one place, so the close and share buttons both end up after it and draw over it.
        m_btnClose.transform.SetSiblingIndex(m_scrollView.transform.GetSiblingIndex());

		m_BtnShare = transform.Find ("shareButton").GetComponent<Button> ();
		m_BtnShare.onClick.AddListener (OnClickShareHandler);
		m_BtnShare.transform.SetSiblingIndex (m_scrollView.transform.GetSiblingIndex());

		m_dataList = SkinData.getSkinDataList();
		
		m_goldtxt = transform.Find ("myGoldItem/goldText").GetComponent<Text> ();
		GameObject tabBtnGo1 = transform.Find ("TabGroup/TabBtn1").gameObject;
		GameObject tabBtnGo2 = transform.Find ("TabGroup/TabBtn2").gameObject;
		m_tabBtn1 = tabBtnGo1.GetComponent<Toggle> ();
		m_tabBtn2 = tabBtnGo2.GetComponent<Toggle> ();
		// Each lambda captures its own toggle's GameObject, so OnValueChanged can tell the tabs
		// apart by name.
		m_tabBtn1.onValueChanged.AddListener ((isOn)=>OnValueChanged(isOn,tabBtnGo1));
		m_tabBtn2.onValueChanged.AddListener ((isOn)=>OnValueChanged(isOn,tabBtnGo2));

		GlobalEventDispatcher.addEventListener (EventNames.MONEY_INFO, OnUpdateMoney);
	}

	private void createNotOwnList()
	{
		// One empty cell per unowned skin is added first, because setNotOwnItemsData fills cells
		// index by index.
		for (int i = 0; i < getNotOwnList().Count; i++)
		{
			m_skinScrollView.AddItem();
		}
		m_skinScrollView.setNotOwnItemsData (getNotOwnList ());
	}

	private void OnValueChanged(bool isOn,GameObject go)
	{
		// Only the toggle turning on does anything; TabBtn1 shows unowned skins and TabBtn2 owned
		// ones.
		if (isOn) {
			switch (go.name) 
			{
			case "TabBtn1":
				if (m_skinScrollView.getNotOwnItemsCount <= 0) 
				{
					createNotOwnList ();
				}
				m_skinScrollView.showItemByToggle (true);
				m_skinScrollView.UpdateItemsData (getNotOwnList ());
				break;
			case "TabBtn2":
				m_skinScrollView.showItemByToggle (false);
				Debug.Log ("OnValueChanged方法调用UpdateItems1Data...");
				m_skinScrollView.UpdateItems1Data (getOwnList ());
				break;
			}
		}
	}

	public void updateSkin(SkinDataProto[] skinData)
	{
		for(int i = 0 ; i < m_dataList.Count ; i++)
		{    
            // The special skin is set to 0, owned, and the check after the inner loop keeps it
            // from falling back to -1 when the server omits it.
            if (m_dataList[i].id == AppConst.SPECIAL_SKIN_ID)
            {
                m_dataList[i].state = 0;
            }  
            // isUnowned stays true when the server omits a skin or reports a negative state, and
            // the skin then becomes unowned (-1).
            bool isUnowned = true; 
			for(int j = 0 ; j < skinData.Length ; j++)
			{  
				if(m_dataList[i].id == skinData[j].skinId)
				{
					m_dataList[i].state = skinData[j].state;
                    if (skinData[j].state >= 0)
                    {
                        isUnowned = false;
                    }
					break;
				}
			}
			if (isUnowned && m_dataList [i].id != AppConst.SPECIAL_SKIN_ID) 
			{
				m_dataList [i].state = -1;
			} 	

		}
		// First call creates the owned cells; later calls reconcile existing cells by id.
		if (m_skinScrollView.getOwnListCount <= 0) 
		{
			for (int i = 0; i < getOwnList().Count; i++)
			{
				m_skinScrollView.AddOwnItems();
			}
			m_skinScrollView.setOwnItemsData (getOwnList ());
		} 
        else
        {
			Debug.Log ("open方法中调用UpdateItems1Data...");
			m_skinScrollView.UpdateItems1Data (getOwnList ());
		}
	}

	public void updateChangeSucceed(SkinDataProto[] skinData)
	{
		for (int i = 0; i < skinData.Length; i++) 
		{
			if (skinData [i].state == 1)//state为1则表示使用中
			{
				m_skinScrollView.setShowUsedImage(skinData[i].skinId);
			}
		}
	}

	public void UpdateBuySucceed(SkinDataProto[] skinData)
	{  
		// Setting isOn fires OnValueChanged only when the value changes; when TabBtn2 turns on
		// here, the owned cells refresh before the states below are merged.
		m_tabBtn1.isOn = false;
		m_tabBtn2.isOn = true;
		// getSkinInfo runs before the merge loop because it looks for an entry still at -1 that
		// the server now reports as 0 or 1; after the merge no such entry is left.
		m_skinScrollView.UpdateBuySucceed (getSkinInfo(skinData));
		for (int i = 0; i < m_dataList.Count; i++) 
		{
			for (int j = 0; j < skinData.Length; j++) 
			{
				if (m_dataList [i].id == skinData [j].skinId) 
				{
					m_dataList [i].state = skinData [j].state;
				}
			}
		}
		m_skinScrollView.showItemByToggle(false);
		m_skinScrollView.UpdateItems1Data (getOwnList ());
	}

	private SkinDataProto getSkinInfo(SkinDataProto[] skinData)
	{
		for (int i = 0; i < m_dataList.Count; i++)
		{
			for (int j = 0; j < skinData.Length; j++)
			{
				if (m_dataList [i].id == skinData [j].skinId) 
				{
					// Example: skin 3 at -1 locally and the server sending skinId 3 with state 0
					// returns that proto; if skin 3 were already 0 locally, null is returned.
					if (m_dataList [i].state == -1 && skinData [j].state >= 0)
						return skinData [j];
				}
			}
		}
		return null;
	}


	/// <summary>
	/// Gets the own data list.
	/// </summary>
	/// <returns>The own data list.</returns>
	private List<SkinData> getOwnList()
	{
		List<SkinData> data = new List<SkinData> ();
		// Walks backwards, so owned skins come out in reverse table order, while getNotOwnList
		// keeps table order.
		for (int i = (m_dataList.Count-1); i >= 0 ; i--)
		{
			if (m_dataList [i].state >= 0) {
				data.Add (m_dataList [i]);
			}
		}
		return data;
	}

	/// <summary>
	/// Gets the notown data list.
	/// </summary>
	/// <returns>The notown data list.</returns>
	private List<SkinData> getNotOwnList()
	{
		List<SkinData> data = new List<SkinData> ();
		for (int i = 0; i < m_dataList.Count; i++)
		{
			if (m_dataList [i].state < 0) 
			{
				data.Add (m_dataList [i]);
			}
		}
		return data;
	}



	public int curGold
	{
		get
		{
			return m_curGold;
		}
	}

	
	public override void open(int animateType)
	{
		base.open (animateType);

		updateGold (GameData.money);
		// Turning TabBtn1 off before TabBtn2 on leaves the owned tab selected when the panel
		// opens.
		m_tabBtn1.isOn = false;
		m_tabBtn2.isOn = true;
		UINetControl.requestShopInfo ();
	}

	public void updateGold(int gold)
	{
		m_curGold = gold;
		m_goldtxt.text = gold + "";
	}

	private void OnClickShareHandler()
	{
		AudioManager.instance.playSound("click.mp3");
		UINetControl.requestShareInfo();
		GameManager.Instance.uiManager.openPanel (GameManager.Instance.uiManager.PanelShare, 1);
		close (1);
	}

	private void OnUpdateMoney(Object obj)
	{
		m_curGold = (obj as MoneyInfoEvent).money;
		m_goldtxt.text = (obj as MoneyInfoEvent).money + "";
	}

	public override void close (int animateType = 1)
	{
		base.close (animateType);
		// Every close resets the scroll view to the top.
		m_skinScrollView.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
	}
}
