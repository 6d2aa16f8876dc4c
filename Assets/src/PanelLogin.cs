/*
 * Wires the QQ, WeChat and TG buttons to ExternalInterface login calls and the avatar button to
 * the avatar chooser. updateHeadImage then reacts to GameData.accountType: for a guest it swaps in
 * the cached avatar, and for a platform account it hands over to PanelAlreadyLogin. Awake must run
 * before any of this, because it finds the child widgets by fixed paths.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelLogin : AbsPanel
{
    private Image m_HeadImage;
    private Button m_HeadBtn;
    private Button m_tgBtn;

    private void Awake()
    {
        init();

        // A renamed or moved child makes transform.Find return null, and the chained GetComponent
        // then throws, so these paths must match the prefab hierarchy.
        m_tgBtn = transform.Find("ButtonTGLogin").GetComponent<Button>();
        m_tgBtn.onClick.AddListener(OnTGLogin);
        transform.Find("ButtonQQLogin").GetComponent<Button>().onClick.AddListener(OnQQLogin);
        transform.Find("ButtonWXLogin").GetComponent<Button>().onClick.AddListener(OnWeChatLogin);

        m_HeadImage = transform.Find("Head/Image").GetComponent<Image>();
        m_HeadBtn = transform.Find("Head").GetComponent<Button>();
        m_HeadBtn.onClick.AddListener(OnChangeHeadImage);
    }

    private void OnQQLogin()
    {
        // These handlers only start the platform call and return nothing; the panel changes only
        // when updateHeadImage is called.
        ExternalInterface.QQConnectLogin();
    }

    private void OnWeChatLogin()
    {
        ExternalInterface.WXLogin();
    }

    private void OnTGLogin()
    {
        ExternalInterface.TGChangeAccount();
    }

    private void OnChangeHeadImage()
    {
        AudioManager.instance.playSound("click.mp3");
        // The chooser is opened with animation type 0 before this panel closes with type 1.
        var panel = GameManager.Instance.uiManager.PanelChooseHead;
        GameManager.Instance.uiManager.openPanel(panel, 0);
        this.close(1);
    }
    /// <summary>
    /// Only account type 1 shows the avatar here; types 2, 3 and 4 hand over to PanelAlreadyLogin
    /// and close this panel.
    /// </summary>
    public void updateHeadImage()
    {
        // An account type that matches none of the four constants leaves the panel unchanged.
        if(GameData.accountType == AppConst.ACCOUNT_TYPE_GUEST)//登录成功了
        {
            string temp = GameData.headUrl;
            // The sprite is cached only after its load finishes, so before that this returns null
            // and the current image stays.
            if (SystemHeadControl.instance.getHeadImageByUrl(temp) != null)
            {
                m_HeadImage.sprite = SystemHeadControl.instance.getHeadImageByUrl(temp);
            }
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_QQ)
        {
            // The QQ, WeChat and TG branches are identical: each opens PanelAlreadyLogin,
            // refreshes it if the cast succeeds, and then closes this panel.
            var panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAlreadyLogin, 0) as PanelAlreadyLogin;
            if (panel != null)
            {
                panel.UpdateAccountInfo();
            }
            this.close(1);
        }
        else if(GameData.accountType == AppConst.ACCOUNT_TYPE_WX)
        {
            var panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAlreadyLogin, 0) as PanelAlreadyLogin;
            if (panel != null)
            {
                panel.UpdateAccountInfo();
            }
            this.close(1);
        }
        else if(GameData.accountType == AppConst.ACCOUNT_TYPE_TG)
        {
            var panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAlreadyLogin, 0) as PanelAlreadyLogin;
            if (panel != null)
            {
                panel.UpdateAccountInfo();
            }
            this.close(1);
        }
    }

   

}
