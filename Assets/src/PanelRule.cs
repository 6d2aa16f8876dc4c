/*
 * Rule pages panel built on a horizontally scrolling RuleScroll, with a group of toggles that
 * mirrors the current page as indicators. Tapping the panel's own button advances one page.
 * Dragging the scroll reports the new page back through the UPDATE_RULE_INFO event. open rewinds
 * both the scroll and the indicators to the first page, and the back button returns to the start
 * panel.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class PanelRule : AbsPanel
{
    private Button m_nextImageBtn;
    private List<Toggle> m_toggleList = new List<Toggle>();
    private int m_index = 0;
    private Button m_backBtn;
    private RuleScroll ruleScroll;
    private ToggleGroup m_group;

    void Awake()
    {
        m_nextImageBtn = base.GetComponent<Button>();
        m_nextImageBtn.onClick.AddListener(OnClickNext);

        m_group = this.transform.Find("ToggleGroup").GetComponent<ToggleGroup>();
        for (int i = 0; i < m_group.transform.childCount; i++)
        {
            Toggle toggle = m_group.transform.GetChild(i).GetComponent<Toggle>();
            toggle.isOn = false;
            m_toggleList.Add(toggle);
        }
        ruleScroll = transform.FindChild("rule").GetComponent<RuleScroll>();
        // Widens the scroll view to fit the screen aspect against a 1334x750 reference. For
        // example, a 2436x1125 screen (ratio about 2.165) gives a width of floor(750 × 2.165) =
        // 1624. A narrower screen instead recomputes the height from the ratio and scales the
        // width by height/750.
        int dWidth = Screen.width;
        int dHeight = Screen.height;
        int swidth = 1334;
        int sHeight = 750;
        float scal = (float)swidth / (float)sHeight;
        float dscal = (float)dWidth / (float)dHeight;
        if (scal < dscal)
        {
            swidth = Mathf.FloorToInt(sHeight * dscal);
        }
        else if(scal > dscal)
        {
            sHeight = Mathf.FloorToInt(swidth / dscal);
            swidth = swidth * sHeight / 750; 
        }
        var rectTransform = transform.FindChild("rule").GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(swidth,rectTransform.sizeDelta.y);
        var contentRectTransform = transform.FindChild("rule/Content").GetComponent<RectTransform>();
        // The content is four view widths wide.
        contentRectTransform.sizeDelta = new Vector2(swidth*4,contentRectTransform.sizeDelta.y);
        m_backBtn = transform.FindChild("backButton").GetComponent<Button>();
        m_backBtn.onClick.AddListener(OnBackClick);
        GlobalEventDispatcher.addEventListener(EventNames.UPDATE_RULE_INFO, OnUpdateRule);
        init();
    }

    void OnBackClick()
    {
        AudioManager.instance.playSound("click.mp3");
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelStart, 0);
        this.close(1);
    }

    public override void open(int animateType)
    {
        base.open(animateType);
        ruleScroll.targethorizontal = 0;
        ruleScroll.m_index = 0;
        // Snaps the scroll at once instead of waiting for RuleScroll's per-frame lerp toward
        // targethorizontal.
        ruleScroll.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0;
        m_toggleList[0].isOn = true;
        m_index = 0;
    }
    void OnUpdateRule(Object obj)
    {
        RuleScroll ss = obj as RuleScroll;
        m_toggleList[ss.m_index].isOn = true;
        m_index = ss.m_index;
    }
    void OnClickNext()
    {
        // Stops at the last toggle; there is no wrap-around to the first page.
        if (m_index < m_toggleList.Count - 1)
        {
            ruleScroll.UpdateClickPage(++m_index);
            m_toggleList[m_index].isOn = true;
        }
    }
}
