/*
 * Settings panel with three toggles (background music, game sound, auto fire) and the account
 * controls. Each toggle change is written to GameData and saved through LocalData as 0 or 1. open
 * refreshes the account label and shows a login button for guests or a logout button for the other
 * account types. Login opens the account panel and closes this one.
 */
using UnityEngine.UI;
using UnityEngine;

public class PanelSetting : AbsPanel
{
    private Toggle m_background;
    private Toggle m_gameMusic;
    private Toggle m_bombToggle;
    private GameObject m_loginGo;
    private GameObject m_exitGo;
    private Button m_btnLogin;
    private Button m_btnExit;
    private Text m_account;
    private Button m_closeBtn;


    void Awake()
    {
        m_background = base.transform.Find("backgroundMusic").GetComponent<Toggle>();
        m_gameMusic = transform.Find("gameMusic").GetComponent<Toggle>();
        m_bombToggle = transform.Find("bombToggle").GetComponent<Toggle>();
        // The toggles are set from GameData before their listeners are added below, so this first
        // sync does not trigger a save.
        m_background.isOn = GameData.MusicPlay;
        m_gameMusic.isOn = GameData.SoundPlay;
        m_bombToggle.isOn = GameData.AUTO_FIRE;
        // Both account buttons start hidden; UpdateAccountInfo, called from open, decides which
        // one to show.
        m_loginGo = transform.Find("BtnLogin").gameObject;
        m_loginGo.SetActive(false);
        m_btnLogin = m_loginGo.GetComponent<Button>();
        m_btnLogin.onClick.AddListener(OnLoginClick);

        m_exitGo = transform.Find("BtnExit").gameObject;
        m_exitGo.SetActive(false);
        m_btnExit = m_exitGo.GetComponent<Button>();
        m_btnExit.onClick.AddListener(OnExitClick);

        m_closeBtn = transform.Find("CloseBtn").GetComponent<Button>();
        m_closeBtn.onClick.AddListener(OnClickClose);
        m_account = transform.Find("account").GetComponent<Text>();
        // Each listener passes its toggle's GameObject so that OnValueChanged can tell the sources
        // apart by object name.
        m_background.onValueChanged.AddListener((bool isOn) =>
        {
            OnValueChanged(isOn, m_background.gameObject);
        });
        m_gameMusic.onValueChanged.AddListener((bool isOn) =>
        {
            OnValueChanged(isOn, m_gameMusic.gameObject);
        });
        m_bombToggle.onValueChanged.AddListener((bool isOn) =>
        {
            OnValueChanged(isOn, m_bombToggle.gameObject);
        });
        init();
    }

    void OnLoginClick()
    {
        AudioManager.instance.playSound("click.mp3");
        PanelLogin panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAccount, 0) as PanelLogin;
        // The as-cast gives null when the opened panel is not a PanelLogin; the head image refresh
        // is then skipped, but this panel still closes.
        if (panel != null)
        {
            panel.updateHeadImage();
        }
        this.close(1);
    }

    void OnExitClick()
    {
        AudioManager.instance.playSound("click.mp3");
        AccountManager.logout();
    }


    public void OnValueChanged(bool ison, GameObject sender)
    {
        // The cases must match the object names looked up in Awake; an object with any other name
        // falls through and nothing is saved. Each case reads the toggle's isOn rather than the
        // ison argument.
        switch (sender.name)
        {
            case "backgroundMusic":
                {
                    GameData.MusicPlay = m_background.isOn;
                    // Convert.ToInt32 stores true as 1 and false as 0.
                    LocalData.setInt(LocalData.MUSIC_BACKGROUND_PLAY, System.Convert.ToInt32(GameData.MusicPlay));
                }
                break;
            case "gameMusic":
                {
                    GameData.SoundPlay = m_gameMusic.isOn;
                    LocalData.setInt(LocalData.MUSIC_GAME_PLAY, System.Convert.ToInt32(GameData.SoundPlay));
                }
                break;
            case "bombToggle":
                {
                    GameData.AUTO_FIRE = m_bombToggle.isOn;
                    LocalData.setInt(LocalData.AUTO_FIRE, System.Convert.ToInt32(GameData.AUTO_FIRE));
                }
                break;
        }
    }

    //返回菜单
    void OnClickClose()
    {
        AudioManager.instance.playSound("click.mp3");
        this.close(1);
    }

    /// <summary>
    /// 更新账号显示
    /// </summary>
    /// <param name="animateType"></param>
    public override void open(int animateType)
    {
        base.open(animateType);
        this.UpdateAccountInfo();
    }
    public void UpdateAccountInfo()
    {
        // An account type that matches none of these four leaves the label and both buttons as
        // they were.
        if (GameData.accountType == AppConst.ACCOUNT_TYPE_GUEST)
        {
            m_account.text = "游客登录";
            m_loginGo.SetActive(true);
            m_exitGo.SetActive(false);
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_QQ)
        {
            m_account.text = "QQ登录";
            m_loginGo.SetActive(false);
            m_exitGo.SetActive(true);
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_WX)
        {
            m_account.text = "微信登录";
            m_loginGo.SetActive(false);
            m_exitGo.SetActive(true);
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_TG)
        {
            m_account.text = "糖谷登录";
            m_loginGo.SetActive(false);
            m_exitGo.SetActive(true);
        }
    }
}
