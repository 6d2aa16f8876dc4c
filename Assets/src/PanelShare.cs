/*
 * Share panel showing the share link and the total and today share counts. Copy puts
 * ShareManager.ShareUrl on the clipboard and opens the copy-success popup on top, while this panel
 * stays open. Share opens the platform picker, hands it a title and a body ending with the same
 * URL, and closes this panel. UpdateInfo fills the counts from a server share-info message.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelShare : AbsPanel
{
    private Text m_TextAddress;

    private Text m_TextTotalCount;

    private Text m_TextTodayCount;

    private Button m_BtnCopy;

    private Button m_BtnShare;

    void Awake()
    {
        m_TextAddress = transform.Find("LinkBackground/LinkAddress").GetComponent<Text>();
        m_TextTotalCount = transform.Find("TotalBackground/TotalCount").GetComponent<Text>();
        m_TextTodayCount = transform.Find("TodayBackground/TodayCount").GetComponent<Text>();
        m_BtnCopy = transform.Find("ButtonCopy").GetComponent<Button>();
        m_BtnCopy.onClick.AddListener(OnClickCopy);
        m_BtnShare = transform.Find("ButtonShare").GetComponent<Button>();
        m_BtnShare.onClick.AddListener(OnClickShare);
        init();
    }

    private void OnClickCopy()
    {
        AudioManager.instance.playSound("click.mp3");
        ExternalInterface.CopyTextToClipBoard (ShareManager.ShareUrl);
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelCopySucceed, 1);
    }

    private void OnClickShare()
    {
        AudioManager.instance.playSound("click.mp3");
        // The result of openPanel is cast and used directly, so the PanelPlatformSelect id must
        // open a PanelPlatformSelect.
        PanelPlatformSelect panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelPlatformSelect, 0) as PanelPlatformSelect;
        panel.setShareContent("一个支持各种姿势打炮的游戏", "给你们推荐一个超级好玩，根本停不下来的游戏，《坦克啪啪啪》，支持各种姿势打炮！    "+ShareManager.ShareUrl);
        close(1);
    }

    public void UpdateInfo(com.belrario.tank.protobuf.SShareInfoProto info)
    {
        m_TextTotalCount.text = info.allTime.ToString();
        m_TextTodayCount.text = info.dayTimes.ToString();
        // The displayed link comes from ShareManager, not from the info message.
        m_TextAddress.text = ShareManager.ShareUrl;
    }
}
