/*
 * Shows a two-tab leaderboard panel. One tab lists a weight ranking and the other a kill ranking,
 * each in its own recycled scroll list. Both lists share one row callback, which picks the data
 * array by whether tab1 is on. Cup sprites and avatar sprites are loaded once and then reused from
 * dictionaries. updateRank stores both arrays and the player's rank info. Switching tabs, or a
 * reply to updateRank, re-inits the visible list and rewrites the player's rank, best record and
 * percentage texts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.belrario.tank.protobuf;
using System;
using System.Collections.Generic;


public class PanelRank : AbsPanel {
    public GameObject scrollView;
    Toggle tab1;
    Toggle tab2;
    ScrollBarControl m_scrollbarControl;
    Scrollbar m_scrollBar;
    private RankDataProto[] m_hRank;
    private SViewRankProto m_rankInfo;
    private Text m_rank;
    private Text m_bestRecord;
    private Text m_scale;
    /// <summary>
    /// Sprite names for ranks 1 to 3, indexed by dataIndex and also used as the cup cache keys.
    /// </summary>
    string[] cupNames = { "tanke_paihangbang_diyiming", "tanke_paihangbang_dierming", "tanke_paihangbang_disanming" };
    private Dictionary<string, Sprite> m_CupsDic = new Dictionary<string, Sprite>();
    private Dictionary<string, Sprite> m_headDic = new Dictionary<string, Sprite>();
    /// <summary>
    /// The avatar URL each row's head image shows now, so a load for a row since refilled is not shown.
    /// </summary>
    private Dictionary<Image, string> m_headUrls = new Dictionary<Image, string>();

    private GameObject m_weightTitleImage;
    private GameObject m_killTitleImage;


    public GameObject m_scrollViewKill;
    private Scrollbar m_scrollBarKill;
    private ScrollBarControl m_scrollbarKillControl;

    UIWarpContent warpContent;
    UIWarpContentKill warpContent1;

    RankDataProto[] m_wRank;

    /// <summary>
    /// The serialized prefab fields are replaced by their clones, parented with worldPositionStays
    /// false so they keep their prefab layout. The kill title starts hidden because the weight tab
    /// is the default.
    /// </summary>
    void Awake()
    {         
        m_weightTitleImage = GameObject.Find("WeightWord");
        m_killTitleImage = GameObject.Find("KillWord");
        m_killTitleImage.SetActive(false);
        scrollView = Instantiate(scrollView);
        scrollView.transform.SetParent(transform, false);

        m_scrollViewKill = Instantiate(m_scrollViewKill) as GameObject;
        m_scrollViewKill.transform.SetParent(transform, false);

        GameObject Tab1 = GameObject.Find("TabGroup/Tab1");
        GameObject Tab2 = GameObject.Find("TabGroup/Tab2");
        tab1 = Tab1.GetComponent<Toggle>();
        tab2 = Tab2.GetComponent<Toggle>();
        // Each listener passes its own tab object so OnValueChanged can switch on the sender's
        // name.
        tab1.onValueChanged.AddListener((bool isOn) => { OnValueChanged(isOn, Tab1); });
        tab2.onValueChanged.AddListener((bool isOn) => { OnValueChanged(isOn, Tab2); });

        m_scrollbarControl = scrollView.GetComponent<ScrollBarControl>();
        m_scrollBar = scrollView.transform.Find("Scrollbar").GetComponent<Scrollbar>();

        m_scrollbarKillControl = m_scrollViewKill.GetComponent<ScrollBarControl>();
        m_scrollBarKill = m_scrollViewKill.transform.Find("Scrollbar").GetComponent<Scrollbar>();

        m_rank = transform.Find("MyRank").GetComponent<Text>();
        m_bestRecord = transform.Find("BestRecord").GetComponent<Text>();
        m_scale = transform.Find("Surpass").GetComponent<Text>();

        // Runs after every lookup above, so init can use the found components.
        this.init();
    }

    /// <summary>
    /// Both warp contents get the same callback, so rows of either list are filled by
    /// onInitializeItem.
    /// </summary>
    void Start()
    {
        warpContent = scrollView.GetComponent<UIWarpContent>();
        warpContent.onInitializeItem = onInitializeItem;

        warpContent1 = m_scrollViewKill.GetComponent<UIWarpContentKill>();
        warpContent1.onInitializeItem = onInitializeItem;
    }

    /// <summary>
    /// Called for each recycled row when it is given an index. Indices 0 to 2 show a cup and no
    /// number. Higher indices hide the cup and show the 1-based rank; for example, dataIndex 3
    /// shows "4". The row's name, count and avatar come from m_wRank when tab1 is on, otherwise
    /// from m_hRank.
    /// </summary>
    private void onInitializeItem(GameObject go, int dataIndex)
    {
        Text textRankId = go.transform.Find("RankId").GetComponent<Text>();
        Image imageCup = go.transform.Find("CupImage").GetComponent<Image>();

        if (dataIndex >= 3) {
            imageCup.gameObject.SetActive(false);
            textRankId.text = (dataIndex + 1).ToString();
        } else {
            imageCup.gameObject.SetActive(true);
            if (m_CupsDic.ContainsKey(cupNames[dataIndex])) {
                imageCup.sprite = m_CupsDic[cupNames[dataIndex]];
            } else {
                // The first row needing this cup starts a load, which fills the cache for later
                // rows.
                StartCoroutine(LoadCupImage(imageCup, cupNames[dataIndex]));
            }
            textRankId.text = string.Empty;
        }

        Text name = go.transform.Find("Name").GetComponent<Text>();
        Text count = go.transform.Find("Count").GetComponent<Text>();
        Image head = go.transform.Find("Head").GetComponent<Image>();

        if (tab1.isOn) {
            name.text = m_wRank[dataIndex].userName;
            count.text = m_wRank[dataIndex].rankData.ToString();         
            // Records the latest URL for this recycled Image before any load starts, so
            // LoadHeadImage can tell whether the row still wants its result.
            m_headUrls[head] = m_wRank[dataIndex].picUrl;
            if (m_headDic.ContainsKey(m_wRank[dataIndex].picUrl)) {
                head.sprite = m_headDic[m_wRank[dataIndex].picUrl];
            } else {
                // An empty URL starts no download and shows no avatar.
                head.sprite = null;
                if (m_wRank[dataIndex].picUrl.Length > 0) {
                    StartCoroutine(LoadHeadImage(head, m_wRank[dataIndex].picUrl));
                }
            }
        } else {
            name.text = m_hRank[dataIndex].userName;
            count.text = m_hRank[dataIndex].rankData.ToString();         
            m_headUrls[head] = m_hRank[dataIndex].picUrl;
            if (m_headDic.ContainsKey(m_hRank[dataIndex].picUrl)) {
                head.sprite = m_headDic[m_hRank[dataIndex].picUrl];
            } else {
                head.sprite = null;
                if (m_hRank[dataIndex].picUrl.Length > 0) {
                    StartCoroutine(LoadHeadImage(head, m_hRank[dataIndex].picUrl));
                }
            }
        }
    }

    /// <summary>
    /// Loads a cup PNG from the streaming assets path. The sprite covers the whole texture with a
    /// bottom-left pivot. It is cached by name and assigned to the given Image. On error the
    /// message is printed and nothing is cached.
    /// </summary>
    IEnumerator LoadCupImage(Image cup, string name) {
        WWW www = new WWW(PathUtils.StreamingAssetsPath + name + ".png");
        yield return www;
        if (www.error != null) {
            print(www.error);
        } else {
            Sprite tempSprite = new Sprite();
            tempSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
            m_CupsDic[name] = tempSprite;
            cup.sprite = tempSprite;
        }
    }

    IEnumerator LoadHeadImage(Image head, string url) {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null) {
            print(www.error);
        } else {
            Sprite tempSprite = new Sprite();
            tempSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
            // The row may have been refilled with another player while downloading, so the sprite
            // is applied only if the URL still matches.
            if (m_headUrls[head] == url) {
                head.sprite = tempSprite;
            }
            // The sprite is cached even when not applied, and the first sprite stored for a URL is
            // kept.
            if (!m_headDic.ContainsKey(url)) {
                m_headDic.Add(url, tempSprite);
            }
        }
    }

    /// <summary>
    /// Only the toggle being turned on acts. It shows that tab's scroll view, resets its bar to
    /// value 1, starts the handle fade-out, refreshes the list and swaps the title images.
    /// </summary>
    public void OnValueChanged(bool ison, GameObject sender)
    {
        if(ison)
        {
            switch(sender.name)
            {
                case "Tab1":
                    scrollView.SetActive(true);
                    m_scrollViewKill.SetActive(false);
                    m_scrollBar.value = 1;
                    m_scrollbarControl.OnHideBar();
                    UpdateMyWeight();
                    m_weightTitleImage.SetActive(true);
                    m_killTitleImage.SetActive(false);
                    break;
                case "Tab2":
                    scrollView.SetActive(false);
                    m_scrollViewKill.SetActive(true);
                    m_scrollBarKill.value = 1;
                    m_scrollbarKillControl.OnHideBar();
                    updateKillRank();
                    m_weightTitleImage.SetActive(false);
                    m_killTitleImage.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }

    void OnBackBtnClick()
    {
        this.m_scrollbarControl.Reset();
        GameManager.Instance.uiManager.openPanel (GameManager.Instance.uiManager.PanelStart);
        this.close();
    }

    /// <summary>
    /// Resets the handle colour of both scroll bars and then opens the start panel.
    /// </summary>
    public override void close(int animateType = 1){
        base.close (animateType);
        this.m_scrollbarControl.Reset();
        this.m_scrollbarKillControl.Reset();
        GameManager.Instance.uiManager.openPanel (GameManager.Instance.uiManager.PanelStart);
    }


    public override void open(int animateType)
    {
        base.open(animateType);
        // Setting the toggles here fires OnValueChanged when the value changes. That path returns
        // early until the rank arrays are stored.
        tab1.isOn = true;
        tab2.isOn = false;
        this.m_scrollBar.value = 1;
        m_scrollbarControl.OnHideBar();
        UINetControl.requestRank();
    }

    /// <summary>
    /// Stores both arrays and the player's info, and shows the view of the tab that is on.
    /// </summary>
    public void updateRank(RankDataProto[] wRank, RankDataProto[] hRank, SViewRankProto rankInfo) {
        m_wRank = wRank;
        m_hRank = hRank;
        // Shows exactly one of the two scroll views, matching the tab that is on.
        scrollView.SetActive(tab1.isOn);
        m_scrollViewKill.SetActive(!tab1.isOn);
        // Assigned before the update calls below, which read m_rankInfo.
        m_rankInfo = rankInfo;
        if (tab1.isOn) {
            this.updateWeightRank(wRank);
        } else {
            this.updateKillRank();
        }
    }

    /// <summary>
    /// The argument is not used; the list is built from the stored m_wRank.
    /// </summary>
    public void updateWeightRank(RankDataProto[] wRank) {
        UpdateMyWeight();
    }

    private void UpdateMyWeight() {
        // A tab switched before the first reply has nothing to show yet; the reply fills it.
        if (m_wRank == null) {
            return;
        }
        // Rebuilds the recycled rows for the full array length; each row is filled through
        // onInitializeItem.
        warpContent.Init(m_wRank.Length);

        // A negative rank shows a fixed not-ranked text instead of a number.
        if (m_rankInfo.myWRank < 0) {
            m_rank.text = "我的排行：未入榜";
        } else {
            m_rank.text = "我的排行：" + m_rankInfo.myWRank;
        }
        m_bestRecord.text = "最佳记录：" + m_rankInfo.myMaxWeight;
        // Keeps one digit after the decimal point. For example, "12.345" has its dot at 2, so
        // Substring(0, 4) gives "12.3". Without a dot, or with a dot at position 0, the string is
        // shown as given. The color tag is Unity rich text.
        int length = m_rankInfo.myGlobalWRankRate.IndexOf(".");
        string rate = m_rankInfo.myGlobalWRankRate;
        if (length > 0) {
            rate = m_rankInfo.myGlobalWRankRate.Substring(0, length + 2);
        }
        m_scale.text = "超越<color=#03d50d>" + rate + "%</color>的人";
    }

    public void updateKillRank() {
        this.UpdateMyKill();
    }

    /// <summary>
    /// Does the same as UpdateMyWeight, using the kill array, its warp content and the H fields of
    /// the rank info.
    /// </summary>
    private void UpdateMyKill() {
        if (m_hRank == null) {
            return;
        }
        warpContent1.Init(m_hRank.Length);
        if (m_rankInfo.myHRank < 0) {
            m_rank.text = "我的排行：未入榜";
        } else {
            m_rank.text = "我的排行：" + m_rankInfo.myHRank;
        }
        m_bestRecord.text = "最佳记录：" + m_rankInfo.myMaxKill;

        int length = m_rankInfo.myGlobalHRankRate.IndexOf(".");
        string rate = m_rankInfo.myGlobalHRankRate;
        if (length > 0) {
            rate = m_rankInfo.myGlobalHRankRate.Substring(0, length + 2);
        }
        m_scale.text = "超越<color=#03d50d>" + rate + "%</color>的人";
    }    
}
