/*
 * One head-picker cell: Awake finds its child parts and hooks the button, update stores the
 * HeadData and sets the sprite, a click raises HEAD_CHANGE and lights the border and tick, and
 * resetBorder hides them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemHead : MonoBehaviour
{
    //头像id
    public int id
    {
        get
        {
            // Throws until update has set m_data, so update must run first.
            return m_data.id;
        }
    }
    HeadData m_data;
    //头像图片
    Image m_image;
    //点击组建
    Button m_btn;
    //选择边框
    GameObject m_border;
    //打钩
    GameObject m_hook;
    //显示
    void Awake()
    {
        m_image = transform.Find("Mask/HeadSkin").GetComponent<Image>();
        m_border = transform.Find("Border").gameObject;
        m_border.SetActive(false);
        m_hook = transform.Find("Hook").gameObject;
        m_hook.SetActive(false);
        m_btn = GetComponent<Button>();
        m_btn.onClick.AddListener(OnChooseHeadClick);
    }

    /// <summary>
    /// 被选中
    /// </summary>
    public void OnChooseHeadClick()
    {
        //抛出选择头像的事件
        GlobalEventDispatcher.dispatchEvent(EventNames.HEAD_CHANGE, this);
        
        //border组件亮起来
        m_border.SetActive(true);
        //选中打钩的组件亮起来
        m_hook.SetActive(true);
    }

    /// <summary>
    /// Choosing a cell never clears the others, so HorizontalScrollView.resetItemBorder calls this
    /// on every item.
    /// </summary>
    public void resetBorder() {
        //border组件隐藏
        m_border.SetActive(false);
        //选中打钩的组件隐藏
        m_hook.SetActive(false);
    }
    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="data"></param>
    public void update(HeadData data)
    {
        m_data = data;
        //在本地获取种子纹理
        if (SystemHeadControl.instance.getHeadImageByUrl(PathUtils.StreamingAssetsPath + "skin/" + data.image) != null)
        {
            // When the lookup gives null, the sprite keeps whatever image the prefab had.
            m_image.sprite = SystemHeadControl.instance.getHeadImageByUrl(
                PathUtils.StreamingAssetsPath + "skin/" + data.image);
            return;
        }
    }
}
