/*
 * Paged horizontal scroller. Start splits the normalized range evenly among the content's
 * children. Update eases the scroll toward targethorizontal whenever no drag is in progress, and a
 * finished drag moves at most one page in the drag direction. Page changes from dragging are
 * broadcast through UPDATE_RULE_INFO with this component as the payload, while UpdateClickPage
 * sets the page without broadcasting.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class RuleScroll : MonoBehaviour, IEndDragHandler, IBeginDragHandler
{
    private ScrollRect rect;
    private float[] page;

    public float targethorizontal = 0;
    private bool isDrag = false;
    private float smooting = 8f;
    public float dragSensitive = 0.01f;//拖拽灵敏度
    private float m_dragDis;
    private float m_delta;
    public int m_index;
    void Start()
    {
        rect = transform.GetComponent<ScrollRect>();
        page = new float[rect.content.childCount];
        // With 4 children m_delta is 1/3, which puts the pages at 0, 0.333, 0.667 and 1.
        m_delta = 1.0f / (rect.content.childCount - 1);
        page[0] = 0;
        for (int i = 1; i < rect.content.childCount; i++)
        {
            page[i] = page[i - 1] + m_delta;
        }
    }
    void Update()
    {
        if (!isDrag)
        {
            // The lerp factor deltaTime × 8 closes about 13% of the gap per frame at 60 fps, so
            // the motion slows as it nears the target.
            rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smooting);
        }
    }

    #region 鼠标拖拽位置绑定
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
        m_dragDis = rect.horizontalNormalizedPosition;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        m_dragDis = rect.horizontalNormalizedPosition - m_dragDis;
        // A drag shorter than dragSensitive leaves m_index unchanged, and the scroll eases back to
        // the current page.
        if (m_dragDis > dragSensitive)
        {          
            m_index++;
            if(m_index == page.Length)
            {
                m_index = page.Length - 1;
            }
        }
        else if (m_dragDis < -dragSensitive)
        {
            m_index--;
            if (m_index == -1)
            {
                m_index = 0;
            }
        }
        targethorizontal = page[m_index];
        GlobalEventDispatcher.dispatchEvent(EventNames.UPDATE_RULE_INFO,this);  
    }
    #endregion

    public void UpdateClickPage(int  index)
    {
        m_index = index;
        targethorizontal = page[m_index];
    }
}
