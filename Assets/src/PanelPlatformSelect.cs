/*
 * Lets the player pick a share target. setShareContent stores a title and text, which should be
 * done before a button is pressed; otherwise the fields are still null. The QQ and WX buttons pass
 * the stored values to ShareManager.share and close with type 1. A background click closes with
 * type 0. open and close also set the Animator's "Show" bool.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPlatformSelect : AbsPanel
{
    private Button m_btnQQ;
    private Button m_btnWX;
    private Animator m_animator;

    private string m_title;
    private string m_content;
    private Button m_bg;

    private void Awake()
    {
        init();
        // Uses the first Animator found on this object or its children.
        m_animator = this.GetComponentInChildren<Animator>();
        m_btnQQ = transform.Find("CtnPlatformIcons/QQ").GetComponent<Button>();
        m_btnWX = transform.Find("CtnPlatformIcons/WX").GetComponent<Button>();
        m_bg = transform.Find("Image").GetComponent<Button>();

        m_bg.onClick.AddListener(onBgClick);
        m_btnQQ.onClick.AddListener(onQQClick);
        m_btnWX.onClick.AddListener(onWXClick);
    }

    public override void open(int animateType)
    {
        base.open(animateType);
        m_animator.SetBool("Show", true);
    }

    public override void close(int animateType = 1)
    {
        base.close(animateType);
        m_animator.SetBool("Show", false);
    }

    public void setShareContent(string title, string content)
    {
        m_title = title;
        m_content = content;
    }

    private void onBgClick()
    {
        close(0);
    }

    private void onQQClick()
    {
        ShareManager.share(AppConst.ACCOUNT_TYPE_QQ, m_title, m_content);
        close(1);
    }

    private void onWXClick()
    {
        ShareManager.share(AppConst.ACCOUNT_TYPE_WX, m_title, m_content);
        close(1);
    }
}
