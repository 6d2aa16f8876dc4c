/*
 * Lays out head-choice rows as a column inside a scrollable content object. Awake records the
 * content size and the template item's height and position. AddItem clones the template for each
 * HeadData and places each clone one row lower. The border methods walk the clones to clear or
 * select an ItemHead. Only the first instance becomes the static instance; later ones destroy
 * their own component.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HorizontalScrollView : MonoBehaviour
{
    //单例
    public static HorizontalScrollView instance;
    //滑动的东西
    public GameObject content;
    //content的宽和高
    public Vector2 contentSize;
    //content里面的单个的内容
    public GameObject item;
    //单个item的高
    public float itemHeight;
    //单个item的位置
    public Vector3 itemLocalPos;

    //所有的items
    public List<GameObject> items = new List<GameObject>();
    //显示
    void Awake()
    {
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }
        content = GameObject.Find("Content");

        contentSize = content.GetComponent<RectTransform>().sizeDelta;
        // The row pitch is the template height plus 5 units of spacing, so a 100-high template
        // gives 105 per row.
        itemHeight = item.GetComponent<RectTransform>().rect.height + 5;
        itemLocalPos = item.transform.localPosition;
    }
    //添加新的一个item
    public void AddItem(HeadData data)
    {
        GameObject go = Instantiate(item);
        go.transform.SetParent(content.transform, false);
        // Items are counted before this one is added, so the nth item (from zero) sits n row
        // pitches below the template; with a pitch of 105, the third item is 210 lower.
        go.transform.localPosition = new Vector3(itemLocalPos.x, itemLocalPos.y - items.Count * itemHeight,0);
        go.GetComponent<ItemHead>().update(data);
        items.Add(go);
        // The content grows by one row per item. For example, 9 items and an itemHeight of 105
        // give 9 * 105 = 945, and it only grows once that reaches the starting height.
        if (contentSize.y <= items.Count * itemHeight)
        {
            content.GetComponent<RectTransform>().sizeDelta = new Vector2(contentSize.x, items.Count * itemHeight);
        }
    }
    public void resetItemBorder() {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].GetComponent<ItemHead>().resetBorder();
        }
    }
    public void showBorderByUrl(string headUrl)
    {
        for (int i = 0; i < items.Count; i++)
        {
             // Each item's skin path is rebuilt from its id and compared as a plain string, so
             // headUrl must match it exactly; every matching item gets OnChooseHeadClick.
             string url = PathUtils.StreamingAssetsPath + "skin/tanke_pifu_tanke" + items[i].GetComponent<ItemHead>().id + ".png";
            if (headUrl == url)
            {
                items[i].GetComponent<ItemHead>().OnChooseHeadClick();
            }
        }
    }
}
