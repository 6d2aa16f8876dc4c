/*
 * Grid of SkinItem cells under the SkinContent object, kept in two lists: items for unowned skins
 * and items1 for owned ones, all children of the same content. showItemByToggle shows one list and
 * hides the other, and each add or update sets the content height to whole rows of four cells. The
 * Update methods reconcile a cell list with a data list by skin id: matching cells are refreshed,
 * new ids get cells and cells whose id is gone are destroyed. The first instance is stored in the
 * static instance field, and later ones destroy this component.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using com.belrario.tank.protobuf;

public class SkinScrollView : MonoBehaviour {
	public static SkinScrollView instance;  
	public GameObject content;
	public Vector2  contentSize;
	public GameObject item;
	public float itemWidth;
	public float itemHeight;
	public Vector3 itemLocalPos;
	private const int OFFSET_X = 200;
	private const int OFFSET_Y = 80;
	public List<GameObject> items=new List<GameObject>();
	public List<GameObject> items1=new List<GameObject>();

	void Awake()
	{
		if (instance == null) 
		{    
			instance = this;       
		} 
		else 
		{    
			Destroy (this);     
		}  

		// GameObject.Find matches by name and finds only active objects, so SkinContent has to be
		// active when this runs.
		content=GameObject.Find("SkinContent");
		contentSize = content.GetComponent<RectTransform>().sizeDelta;
		itemWidth = item.GetComponent<RectTransform>().rect.width;
		// Row height adds OFFSET_Y of spacing to the prefab's own height.
		itemHeight = item.GetComponent<RectTransform>().rect.height+OFFSET_Y;
		itemLocalPos=item.transform.localPosition;
	}

	public void AddItem()
	{
		GameObject newObj= Instantiate(item) as GameObject;
		newObj.transform.SetParent(content.transform, false);
		items.Add(newObj);
		// Example: 9 cells give 9 / 4 = 2.25, rounded up to 3 rows, so the height is 3 times
		// itemHeight; the width stays at the size read in Awake.
		float row = items.Count / 4f;
		content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (contentSize.x, Mathf.Ceil (row) * itemHeight);
	}

	public void AddOwnItems()
	{
		GameObject newObj= Instantiate(item) as GameObject;
		newObj.transform.SetParent(content.transform, false);
		items1.Add(newObj);
		float row = items1.Count / 4f;
		// Height follows only the owned count, so it matches whichever list was added to last.
		content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (contentSize.x, Mathf.Ceil (row) * itemHeight);
	}

	public void setNotOwnItemsData(List<SkinData> dataList)
	{  
        float row = items.Count / 4f;
		content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (contentSize.x, Mathf.Ceil (row) * itemHeight);
		for(int i = 0 ; i < items.Count ; i++)
		{
			// dataList needs at least as many entries as items, since cells are filled by index.
			items [i].GetComponent<SkinItem> ().skinData = dataList [i];
		}
	}

	public void setOwnItemsData(List<SkinData> dataList)
	{
		float row = items1.Count / 4f;
		content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (contentSize.x, Mathf.Ceil (row) * itemHeight);
		for(int i = 0 ; i < items1.Count ; i++)
		{
			items1 [i].GetComponent<SkinItem> ().skinData = dataList [i];
		}
	}

	public void showItemByToggle(bool value)
	{
		// true shows the unowned cells and hides the owned ones; false does the reverse.
		for (int i = 0; i < items.Count; i++) 
		{
			items [i].SetActive (value);
		}
		for (int j = 0; j < items1.Count; j++)
		{
			items1 [j].SetActive (!value);
		}
	}

	public void UpdateBuySucceed(SkinDataProto data)
	{
		if (data == null)
			return;

		for (int i = 0; i < items.Count; i++) 
		{
			if (items [i].GetComponent<SkinItem> ().skinData.id == data.skinId) 
			{
				// The bought cell moves to the front of items1 and to the first child slot; its
				// text is redrawn by the UpdateItems1Data call that PanelSkin.UpdateBuySucceed
				// makes next.
				items1.Insert (0,items[i]);
				items [i].transform.SetAsFirstSibling ();
				items.Remove (items [i]);
			}
		}
		// The bought skin also becomes the player's skin locally.
		GameData.playerSkinId = data.skinId;
	}

	public void UpdateItemsData(List<SkinData> dataList)
	{
		// Scrolls to the top, and the height comes from the data count, not the cell count.
		this.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		float row = dataList.Count / 4f;
		content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (contentSize.x, Mathf.Ceil (row) * itemHeight);
		for (int i = 0; i < items.Count; i++) 
		{
			// First pass refreshes cells whose id is in dataList and destroys the rest; i-- keeps
			// the loop on the element that shifted into slot i.
			bool isMissing = true;
			for (int j = 0; j < dataList.Count; j++)
			{
				if (items [i].GetComponent<SkinItem> ().skinData.id == dataList [j].id) 
				{
					items [i].GetComponent<SkinItem> ().UpdateData (dataList [j]);
					isMissing = false;
					break;
				} 
			}
			if (isMissing == true) 
			{
				GameObject obj = items [i];
				items.Remove (items [i]);
				Destroy (obj);
				i--;
			}
		}
		for (int j = 0; j < dataList.Count; j++) 
		{
			// Second pass adds a cell for each id that has none, then sorts the list by descending
			// id.
			bool isMissing = (items.Find (x => x.GetComponent<SkinItem>().skinData.id == dataList [j].id) == null);
			if (isMissing) 
			{
				AddItem();
				GameObject newObj = items [items.Count-1];
				newObj.GetComponent<SkinItem> ().skinData = dataList [j];
				items.Sort (compareByIdDescending);
				// The unowned cells follow the owned ones among the content's children, in the sorted order.
				items.ForEach (x => x.transform.SetAsLastSibling ());
			}
		}
	}

	private int compareByIdDescending(GameObject x,GameObject y)
	{ 
		// Returns y minus x, so comparing ids 2 and 5 gives 3 and places 5 first.
		return (y.GetComponent<SkinItem> ().skinData.id - x.GetComponent<SkinItem> ().skinData.id);
	}

	public void UpdateItems1Data(List<SkinData> dataList)
	{
		this.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		float row = dataList.Count / 4f;
		content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (contentSize.x, Mathf.Ceil (row) * itemHeight);
		// First pass adds a cell for each owned id without one and makes it the first child.
		for (int i = 0; i < dataList.Count; i++) 
		{
			bool isMissing = true;
			for (int j = 0; j < items1.Count; j++)
			{
				if (dataList [i].id == items1[j].GetComponent<SkinItem> ().skinData.id) 
				{
					items1[j].GetComponent<SkinItem> ().UpdateData (dataList [i]);
					isMissing = false;
					break;
				} 
			}
			if (isMissing) 
			{
				AddOwnItems ();
				items1 [items1.Count - 1].GetComponent<SkinItem> ().skinData = dataList [i];
				items1 [items1.Count - 1].transform.SetAsFirstSibling ();
			}
		}
		// Second pass destroys cells whose id left dataList.
		for (int i = 0; i < items1.Count; i++) 
		{
			bool isMissing = true;
			for (int j = 0; j < dataList.Count; j++)
			{
				if (dataList [j].id == items1 [i].GetComponent<SkinItem> ().skinData.id) 
				{
					isMissing = false;
					break;
				}
			}
			if (isMissing) 
			{
				Debug.Log ("Remove>>>>>>>>>>>>>>>" + items1 [i].GetComponent<SkinItem> ().skinData.name);
				// Destroy takes effect only at the end of the frame, so the cell is dropped from
				// the list at once and i-- revisits the shifted slot.
				Destroy (items1 [i].gameObject);
				items1.RemoveAt (i);
				i--;
			}
		}
	}

	public void setShowUsedImage(int id)
	{
		if (items1.Count <= 0)
			return;
		// Clears every marker first, so only cells with this id end up marked.
		resetUsedImage ();
		for (int i = 0; i < items1.Count; i++)
		{
			if (items1[i].GetComponent<SkinItem> ().skinData.id == id) 
			{
				items1 [i].transform.FindChild ("used").gameObject.SetActive (true);
			}
		}
	}

	public void resetUsedImage()
	{
		if (items1.Count <= 0)
			return;
		for (int i = 0; i < items1.Count; i++)
		{
			items1 [i].transform.FindChild ("used").gameObject.SetActive (false);
		}
	}

    /*获取拥有坦克的随机id*/
	public int getOwnRandomId()
    {
        List<int> ownId = new List<int>();
        for (int i = 0; i < items1.Count; i++)
        {
            if (items1[i].GetComponent<SkinItem>().skinData.state >= 0 && items1[i].GetComponent<SkinItem>().skinData.id!=AppConst.SPECIAL_SKIN_ID)
            {
                ownId.Add(items1[i].GetComponent<SkinItem>().skinData.id);
            }
        }
        // Integer Random.Range excludes its upper bound, so any index from 0 to Count - 1 can come
        // out; the special skin is never among the candidates.
        return ownId[UnityEngine.Random.Range(0, ownId.Count)];
    }
    private bool m_isRandom;
    /// <summary>
    /// Only stored here; SkinItem sets it on each pick.
    /// </summary>
    public bool IsRandom
    {
        get { return m_isRandom; }
        set { m_isRandom = value; }
    }

	public int getOwnListCount
	{
		get{
			return items1.Count;
		}
	}

	public int getNotOwnItemsCount
	{
		get{
			return items.Count;
		}
	}

	public void removeItemByIndex(int index)
	{
		// A destroyed GameObject tests false here, so such an entry is left in the list.
		if(items[index])	
			RemoveItem (items [index]);
	}

	public void RemoveItem(GameObject t)
	{
		items.Remove (t);
		Destroy (t);
	}
}
