/*
 * Shows the logged-in player's name, city, sex icon and head picture, with links to the
 * head-choice and account-edit panels. UpdateAccountInfo picks the head URL by login type. It uses
 * a cached sprite from SystemHeadControl when there is one; otherwise it starts a coroutine that
 * downloads the image and builds a sprite from it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 已经登录玩家
/// </summary>
public class PanelAlreadyLogin : AbsPanel
{
    public Sprite m_IconMan;
    public Sprite m_IconWoman;
    private Button m_BtnChangeHead;
    private Image m_ImageHead;
    private Button m_close;//关闭按钮
    private Button m_BtnRevise;
    private Text m_TextAccount;
    private Text m_TextCity;
    private Image m_ImageSex;

    void Awake()
    {
        m_TextAccount = transform.Find("Account").GetComponent<Text>();
        m_TextCity = transform.Find("TextCity").GetComponent<Text>();
        m_ImageSex = transform.Find("ImageSex").GetComponent<Image>();
        m_BtnChangeHead = transform.Find("Head").GetComponent<Button>();
        m_BtnChangeHead.onClick.AddListener(OnOpenPanelChooseHead);
        m_ImageHead = transform.Find("Head/Image").GetComponent<Image>();
        m_close = transform.Find("ButtonClose").GetComponent<Button>();
        m_close.onClick.AddListener(onCloseHandler);
        m_BtnRevise = transform.Find("BtnRevise").GetComponent<Button>();
        m_BtnRevise.onClick.AddListener(OnClickRevise);
        init();
    }

    void onCloseHandler()
    {
        AudioManager.instance.playSound("click.mp3");
        close();
    }

    private void OnOpenPanelChooseHead()
    {
        AudioManager.instance.playSound("click.mp3");
        // Opening the head chooser closes this panel, while Revise opens the account panel and
        // leaves this one open.
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelChooseHead, 1);
        close();
    }

    private void OnClickRevise()
    {
        AudioManager.instance.playSound("click.mp3");
        // The result is cast with as, so a panel of another type gives null and is skipped.
        // UpdateAccountInfo runs after opening so the fields show the current GameData.
        PanelAccountInfo panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelAccountInfo, 1) as PanelAccountInfo;
        if (panel != null)
        {
            panel.UpdateAccountInfo();
        }
    }
    public void UpdateAccountInfo()
    {
        // For a login type other than the four checked, the initial value is passed unchanged to
        // the cache lookup and, if that finds nothing, to the download.
        string tempHeadUrl = string.Empty;
        m_TextAccount.text = GameData.PLAYER_NAME;
        print("城市id"+GameData.userCity);
        
        // GameData.userCity must be a key in the city hashtable; a missing key makes the cast give
        // null, and reading text then throws.
        m_TextCity.text = "城市：" + (CityData.getCityDataHash()[GameData.userCity] as CityData).text;
        m_ImageSex.sprite = (GameData.userSex == "0" ? m_IconMan : m_IconWoman);
        if (GameData.accountType == LoginType.RENREN || GameData.accountType == LoginType.ACCOUNT)
        {
            tempHeadUrl = GameData.headUrl;
        }
        else if (GameData.accountType == LoginType.QQ)
        {
            tempHeadUrl = GameData.qqFigureUrl;
        }
        else if (GameData.accountType == LoginType.WX)
        {
            tempHeadUrl = GameData.wxFigureUrl;
        }


        // The cache is asked twice, once to test and once to fetch. The download path is taken
        // only when the first lookup returns null.
        if (SystemHeadControl.instance.getHeadImageByUrl(tempHeadUrl) != null)
        {
           
                m_ImageHead.sprite = SystemHeadControl.instance.getHeadImageByUrl(tempHeadUrl);
                return;
        }
        else
        {
            StartCoroutine(LoadHeadImage(tempHeadUrl));
        }
        

    }
    public void UpdateName() {
        m_TextAccount.text = GameData.PLAYER_NAME;
    }

    IEnumerator LoadHeadImage(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            print(www.error);
        }
        else
        {

            Sprite tempSprite = new Sprite();
            // The sprite covers the whole downloaded texture, with its pivot at the bottom-left
            // corner (0,0).
            tempSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
            m_ImageHead.sprite = tempSprite;

        }

    }

}
