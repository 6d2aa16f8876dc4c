/*
 * Head picker. Awake clones the scroll view prefab. Start fills it with every HeadData entry and
 * highlights GameData.headUrl. HEAD_CHANGE events store the chosen object. On close, a request to
 * change the head is sent when the chosen head's URL differs from the current one and PanelStart
 * is active.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PanelSystemHead : AbsPanel
{
    public GameObject m_scrollView;//水平滚动条
    public HorizontalScrollView m_scrollViewScript;

    private Object m_object;

    private void Awake()
    {
        init();
        // The prefab reference is replaced by its clone, so later code works on the instance.
        m_scrollView = GameObject.Instantiate(m_scrollView) as GameObject;
        m_scrollView.transform.SetParent(transform, false);
        // The clone was added as the last child. Moving the close button to that index puts the
        // button after it, so the button is drawn above the scroll view.
        m_btnClose.transform.SetSiblingIndex(m_scrollView.transform.GetSiblingIndex());
        GlobalEventDispatcher.addEventListener(EventNames.HEAD_CHANGE, OnHeadChange);
       
    }

    private void OnDestroy()
    {
        // Removes the listener so a destroyed panel no longer receives head-change events.
        GlobalEventDispatcher.removeEventListener(EventNames.HEAD_CHANGE, OnHeadChange);
    }

    private void Start()
    {
        m_scrollViewScript=m_scrollView.GetComponent<HorizontalScrollView>();
        List<HeadData> headDataList = HeadData.getHeadDataList();
        for (int i = 0; i < headDataList.Count; i++)
        {
            m_scrollViewScript.AddItem(headDataList[i]);
        }
        showBorderByUrl(GameData.headUrl);
       
    }
    public void showBorderByUrl(string url)
    {
        // m_scrollViewScript is only set in Start, so an open that comes before Start skips the
        // highlight.
        if(m_scrollViewScript!=null)
        {
            m_scrollViewScript.showBorderByUrl(url);
        }
    }
    private void OnHeadChange(Object obj)
    {
        AudioManager.instance.playSound("click.mp3");
        m_object = obj;
        resetItemBorder();
    }

    public override void open(int animateType)
    {
        base.open(animateType);
        showBorderByUrl(GameData.headUrl);
    }

    public override void close(int animateType = 1)
    {
        base.close(animateType);
       

        if (m_object != null)
        {
            var item = m_object as ItemHead;
            // The URL is built from the chosen item's id in the same form as headUrl, so the two
            // can be compared directly.
            string url = PathUtils.StreamingAssetsPath + "skin/tanke_pifu_tanke" + item.id + ".png";
            if (url != GameData.headUrl)
            {
                var panel = GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart);
                // The request is only sent while PanelStart exists and is active.
                if (panel != null && panel.isActiveAndEnabled)
                {
                    string tempImagePathUrl = PathUtils.StreamingAssetsPath + "skin/tanke_pifu_tanke" + item.id + ".png";
                    UINetControl.requestChangeHead(tempImagePathUrl);
                }
            }
        }  
    }

    private void resetItemBorder()
    {
        m_scrollViewScript.resetItemBorder();

    }
}
