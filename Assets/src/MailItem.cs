/*
 * Draws one row of the mail list. Awake finds the child images and texts and hooks the row's own
 * Button. The mailData setter redraws the row from a MailData. A click sends MailReadOne for an
 * unread mail, then opens PanelMailContent with the same MailData object.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MailItem : MonoBehaviour {

    #region 私有属性声明区

    private MailData m_mailData;

    #endregion

    public MailData mailData
    {
        get
        {
            return m_mailData;
        }
        set
        {
            // The setter writes to the child references that Awake looks up, so it must run after
            // Awake. A state other than 0 or 1 leaves the open icon and blue point as they were.
            m_mailData = value;
            mailTitle.text = mailData.title;
            if (mailData.state == 0)
            {
                iconOpenOrNot.sprite = spriteNotOpen;
                bluePoint.gameObject.SetActive(true);
            }
            else if (mailData.state == 1)
            {
                iconOpenOrNot.sprite = spriteOpen;
                bluePoint.gameObject.SetActive(false);
            }

            // The hasFuJian icon shows only when the mail is unread and has hasFuJian set.
            if(mailData.hasFuJian == false||mailData.state == 1)
            {
                iconFuJian.gameObject.SetActive(false);
            }
            else
            {
                iconFuJian.gameObject.SetActive(true);
            }

            // sendTime is read as DateTime ticks, not as seconds. The "/" in the format becomes
            // the current culture's date separator.
            var time = new DateTime(mailData.sendTime);
            mailTime.text = time.ToString("yyyy/MM/dd");            
        }
    }

    #region 公开属性声明区

    public Sprite spriteNotOpen;
    public Sprite spriteOpen;

    #endregion

    #region 私有属性声明区

    private Image iconOpenOrNot;
    private Image bluePoint;
    private Text mailTitle;
    private Text mailTime;
    private Image iconFuJian;
    
    private Button self;
   
    #endregion

    #region 私有方法声明区

    void Awake()
    {
        iconOpenOrNot = TransformUtil.AdvancedFind(transform, "IconOpenOrNot").GetComponent<Image>();
        bluePoint = TransformUtil.AdvancedFind(transform, "BluePoint").GetComponent<Image>();
        mailTitle = TransformUtil.AdvancedFind(transform, "MailTitle").GetComponent<Text>();
        mailTime = TransformUtil.AdvancedFind(transform, "MailTime").GetComponent<Text>();
        iconFuJian = TransformUtil.AdvancedFind(transform, "IconFuJian").GetComponent<Image>();

        self = GetComponent<Button>();
        self.onClick.AddListener(OnSelfCkick);

    }

    private void OnSelfCkick()
    {
        // Only the request is sent here. The local state is not changed, so the row keeps its
        // unread look until something else updates the data.
        if (mailData.state == 0)
        {
            UINetControl.MailReadOne(mailData.id);
        }

        // If openPanel does not return a PanelMailContent, the cast gives null and no data is
        // passed.
        var panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelMailContent, 0) as PanelMailContent;
        if (panel != null)
        {
            panel.mailData = mailData;
        }
    }

    #endregion

}
