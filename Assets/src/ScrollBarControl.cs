/*
 * Fades a scroll view's scrollbar handle. The handle becomes opaque at once during a drag and
 * fades to transparent over 2 seconds after the drag ends. PanelRank calls OnHideBar and Reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollBarControl : MonoBehaviour, IDragHandler, IEndDragHandler{
    Image m_scrollbarImage;
    GameObject m_scrollBar;

    void Awake()
    {
        // A scene-wide lookup by name, unlike the handle, which is searched under this object.
        m_scrollBar = GameObject.Find("Scrollbar");
        m_scrollbarImage = this.transform.FindChild("Scrollbar/Sliding Area/Handle").GetComponent<Image>();
    }

    public void OnHideBar()
    {
        // Disables the Scrollbar component and fades the handle in scaled time.
        this.m_scrollBar.GetComponent<Scrollbar>().enabled = false;
        m_scrollbarImage.CrossFadeAlpha(0, 2, false);
    }

    public void Reset()
    {
        m_scrollbarImage.color = new Color(1, 1, 1, 1);
    }

    public void OnDrag(PointerEventData eventData)
    {
        m_scrollbarImage.CrossFadeAlpha(1, 0, true);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        m_scrollbarImage.CrossFadeAlpha(0, 2, false);
    }
}
