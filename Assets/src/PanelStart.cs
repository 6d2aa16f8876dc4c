/*
 * Start menu panel: Awake binds each child button to a handler, and most handlers play a click
 * sound and open another panel through GameManager.Instance.uiManager. The rank, skin, sign and
 * mail handlers first check HttpManager.Instance.NetAvailable and show a TipControl message
 * instead when offline. Each open refreshes the player name and the head image. The image comes
 * from SystemHeadControl's cache, or is downloaded and then cached. Each open also asks
 * UINetControl for mail. The red-point methods are public so other code can set the sign and mail
 * badges.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 开始游戏初始界面
/// </summary>
public class PanelStart : AbsPanel
{
    private Button m_startButtonSolo;
    private Button m_startButtonOnline;
    private Button m_ruleButton;
    private Button m_rankButton;
    private Button m_skinButton;
    private Button m_settingButton;
    private Button m_signButton;
    private Button m_accountButton;
    private Button m_shareButton;
    private Button m_mailButton;
    private Button m_announcementBoardButton;

    private Image m_headImage;
    private Text m_accountName;
    private Text m_Versions;

	void Awake () 
    {
        // init runs before the lookups below. Each Find path must exist in the prefab, or
        // GetComponent on the null result throws.
        init();

        m_startButtonSolo = transform.Find("ButtonBg/ButtonStart").GetComponent<Button>();
        m_startButtonSolo.onClick.AddListener(OnStartGameSolo);
        m_startButtonOnline = transform.Find("ButtonBg/ButtonOnline").GetComponent<Button>();
        m_startButtonOnline.onClick.AddListener(OnStartGameOnline);

        m_ruleButton = transform.Find("rule").GetComponent<Button>();
        m_ruleButton.onClick.AddListener(OnOpenRulePanel);

        m_rankButton = transform.Find("rank").GetComponent<Button>();
        m_rankButton.onClick.AddListener(OnOpenRankPanel);

        m_skinButton = transform.Find("skin").GetComponent<Button>();
        m_skinButton.onClick.AddListener(OnOpenSkinPanel);

        m_settingButton = transform.Find("setting").GetComponent<Button>();
        m_settingButton.onClick.AddListener(OnOpenSettingPanel);

        m_signButton = transform.Find("sign").GetComponent<Button>();
        m_signButton.onClick.AddListener(OnOpenSignPanel);

        m_mailButton = transform.Find("mail").GetComponent<Button>();
        m_mailButton.onClick.AddListener(OnOpenMailPanel);

        m_accountButton = transform.Find("Head").GetComponent<Button>();
        m_accountButton.onClick.AddListener(OnOpenAccountPanel);

        m_shareButton = transform.Find("BtnShare").GetComponent<Button>();
        m_shareButton.onClick.AddListener(OnClickShare);

        m_announcementBoardButton = transform.Find("BtnAnnouncementBoard").GetComponent<Button>();
        m_announcementBoardButton.onClick.AddListener(OnClickAnnouncementBoard);

        m_headImage = transform.Find("Head/Image").GetComponent<Image>();
        m_accountName = transform.Find("Head/AccountName").GetComponent<Text>();

        // The version label is filled once here, not on every open.
        m_Versions = transform.Find("Versions").GetComponent<Text>();
        m_Versions.text = AppConst.Versions;
    }

    void Start()
    {
        // Start runs after Awake, so the button found there can be hidden when the announcement
        // board reports itself blank.
        if (PanelAnnouncementBoard.IsBlank())
            m_announcementBoardButton.gameObject.SetActive(false);
    }

    IEnumerator LoadHeadImage(string url)
    {
        WWW www = new WWW(url);
        // Suspends the coroutine until the download finishes or fails.
        yield return www;

        if (www.error != null)
            print(www.error);
        else
        {
            Sprite tempSprite = new Sprite();
            // The sprite covers the whole texture, with a normalized pivot of (0,0), its
            // bottom-left corner.
            tempSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
            updateHead(tempSprite);
            //Cache 存储Sprite数据
            SystemHeadControl.instance.add(www.url, tempSprite);
            yield break;
        }
    }

    void OnClickAnnouncementBoard()
    {
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAnnouncementBoard, 1);
    }

    void OnStartGameSolo()
    {
        // playMode is set before startGame, so it is already in place when the map restarts.
        GameData.playMode = AppConst.MODE_SOLO;
        startGame();
    }

    void OnStartGameOnline()
    {
        GameData.playMode = AppConst.MODE_ONLINE;
        startGame();
    }

    private void startGame()
    {
        AudioManager.instance.playSound("click.mp3");
        AudioManager.instance.stopLoginSoundbyName("login.mp3");
        // Closes this panel through the instance that uiManager registered for the PanelStart
        // prefab, then shows the face panel and restarts the map.
        GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart).close(0);
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelFace, 0);
        GameManager.Instance.mapManager.restart();
    }

	void OnOpenRulePanel()
	{
		AudioManager.instance.playSound("click.mp3");
		GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelRule, 0);
        // Rule and rank replace this menu, closing it with animation type 1, while skin, setting,
        // sign and mail open on top of it.
        this.close(1);
	}

    void OnOpenRankPanel()
    {
        if (HttpManager.Instance.NetAvailable)
        {
            AudioManager.instance.playSound("click.mp3");
            GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelRank, 0);
            this.close(1);
        }
        else
            TipControl.Instance.showTip("网络连接异常，请检查网络");
    }

	void OnOpenSkinPanel()
	{
        if (HttpManager.Instance.NetAvailable)
        {
            AudioManager.instance.playSound("click.mp3");
            GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelSkin, 0);
        }
        else
            TipControl.Instance.showTip("网络连接异常，请检查网络");
	}

    void OnOpenSettingPanel()
    {
        AudioManager.instance.playSound("click.mp3");
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelSetting, 0);
    }

    void OnOpenSignPanel()
    {
        if (HttpManager.Instance.NetAvailable)
        {
            AudioManager.instance.playSound("click.mp3");
            GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelSign, 0);
        }
        else
            TipControl.Instance.showTip("网络连接异常，请检查网络");
    }
    void OnOpenMailPanel()
    {
        if (HttpManager.Instance.NetAvailable)
        {
            AudioManager.instance.playSound("click.mp3");
            GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelMail, 0);
        }
        else
            TipControl.Instance.showTip("网络连接异常，请检查网络");
    }
    void OnOpenAccountPanel()
    {
        AudioManager.instance.playSound("click.mp3");

        if (GameData.accountType == AppConst.ACCOUNT_TYPE_GUEST)
        {
            // The as cast yields null when the opened panel is not a PanelLogin, so the head
            // refresh is skipped rather than throwing.
            var panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAccount, 0) as PanelLogin;
            if (panel != null)
            {
                panel.updateHeadImage();
            }
        }
        else  //账号已登录
        {
            PanelAlreadyLogin panelAccount = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAlreadyLogin, 0) as PanelAlreadyLogin;
            if (panelAccount != null)
            {
                panelAccount.UpdateAccountInfo();
            }
        }
    }
    void OnClickShare()
    {
        AudioManager.instance.playSound("click.mp3");
        UINetControl.requestShareInfo();
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelShare, 0);
    }

    public void updateHead(Sprite sp)
    {
        if (sp == null)
            return;

        m_headImage.sprite = sp;
    }

    public void updatePlayerName()
    {
        m_accountName.text = GameData.PLAYER_NAME;
    }

    public void UpdateAccountInfo()
    {
        updatePlayerName();

        string headUrl = string.Empty;
        // Guest and TG accounts share GameData.headUrl, while QQ and WX accounts each use their
        // own figure URL field.
        if (GameData.accountType == AppConst.ACCOUNT_TYPE_GUEST || GameData.accountType == AppConst.ACCOUNT_TYPE_TG)
        {
            headUrl = GameData.headUrl;
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_QQ)//QQ
        {
            headUrl = GameData.qqFigureUrl;
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_WX)//微信
        {
            headUrl = GameData.wxFigureUrl;
        }

        // A cached sprite is used directly, and only a cache miss starts the download coroutine.
        if (SystemHeadControl.instance.getHeadImageByUrl(headUrl) != null)
        {
            updateHead(SystemHeadControl.instance.getHeadImageByUrl(headUrl));
            return;
        }

        StartCoroutine(LoadHeadImage(headUrl));
    }

    public void UpdateSignRedPoint(bool active)
    {
        // The badge is a child named redPoint under the sign button, looked up again on each call.
        GameObject redPoint = m_signButton.transform.Find("redPoint").gameObject;
        redPoint.SetActive(active);
    }

    void CheckoutNewMails()
    {
        UINetControl.MailGetAll();
    }

    public void UpdateMailRedPoint(int mailCount)
    {
        GameObject redPoint = m_mailButton.transform.Find("redPoint").gameObject;
        Text text = redPoint.transform.Find("Text").GetComponent<Text>();
        text.text = mailCount.ToString();
        // The count text is written even for zero, but the badge shows only above zero, e.g. 3
        // shows "3" and 0 hides it.
        redPoint.SetActive(mailCount > 0);
    }

    public override void open(int animateType)
    {
        // base.open runs first. Account info and the mail request are then refreshed on every
        // open, not only the first.
        base.open(animateType);

        UpdateAccountInfo();

        CheckoutNewMails();
    }
}
