/*
 * Shows the "Tips" text while the scroll view is pulled past its bottom. On each scroll change, it
 * checks whether the content is at least as tall as the viewport and whether the vertical position
 * is below -0.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollViewShowTips : MonoBehaviour {

    #region 私有属性声明区

    private RectTransform viewPort;
    private RectTransform content;
    private Text tips;
    private ScrollRect scrollRect;

    #endregion

    #region 公开方法声明区

    void Start ()
    {
        scrollRect = GetComponent<ScrollRect>();
        viewPort = scrollRect.viewport;
        content = scrollRect.content;

        tips = TransformUtil.AdvancedFind(transform, "Tips").GetComponent<Text>();
        tips.gameObject.SetActive(false);

        scrollRect.onValueChanged.AddListener(OnDragOverCheck);
    }

	

    #endregion

    #region 私有方法声明区

    void OnDragOverCheck(Vector2 data)
    {
        // A normalized y of 0 is the bottom, so a value under -0.1 means the view was dragged
        // elastically past the end.
        tips.gameObject.SetActive(content.sizeDelta.y >= viewPort.sizeDelta.y && data.y < -0.1f);
    }
    #endregion
}
