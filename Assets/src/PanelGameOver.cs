/*
 * Shows the end-of-round results and offers restart, a return to the start screen, or sharing.
 * updatePanelInfo fills in score, best, kills and the rank from mapManager, and raises the
 * new-best animation when the score reaches the best. OnOpenComplete stops background music, opens
 * the seal animation and shows a network-error text if the network is unavailable. Closing clears
 * both animator flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelGameOver : AbsPanel
{
    public Animator m_animatorSeal;//印章
    private Text m_textRank;

    public Animator m_animatorNewBest;

    private Button m_btnShowoff;
    private Button m_btnBack;

    //分数
    private Text m_textScore;
    private Text m_textBestScore;
    private Text m_textKill;
    private GameObject m_textNetError;//断网提示文本
    void Awake()
    {
        // m_btnClose is not declared here, so it comes from AbsPanel; on this panel it is bound to
        // the restart button and wired to OnRestartBtnClick.
        m_btnClose = gameObject.transform.Find("ButtonRestart").GetComponent<Button>();
        m_btnShowoff = gameObject.transform.Find("ButtonShowoff").GetComponent<Button>();
        m_btnBack = gameObject.transform.Find("ButtonBack").GetComponent<Button>();
        m_textNetError = transform.Find("TextNetError").gameObject;

        m_textScore = gameObject.transform.Find("TextScore").GetComponent<Text>();
        m_textBestScore = gameObject.transform.Find("TextBestScore").GetComponent<Text>();
        m_textKill = gameObject.transform.Find("TextKill").GetComponent<Text>();
        m_textRank = gameObject.transform.Find("Seal/Text").GetComponent<Text>();

        m_btnClose.onClick.AddListener(OnRestartBtnClick);
        m_btnBack.onClick.AddListener(onGoBackStartPanel);
        m_btnShowoff.onClick.AddListener(onBtnShowOffClicked);
        init();
    }



    private void onBtnShowOffClicked()
    {
        AudioManager.instance.playSound("click.mp3");
        AudioManager.instance.stopSoundOutGame();
        AudioManager.instance.playLoginSound("login.mp3");
        // Repeats the return-to-start steps of onGoBackStartPanel, then opens the platform picker
        // with share text that includes the rank last written into m_textRank by updatePanelInfo.
        GameManager.Instance.uiManager.closePanel(GameManager.Instance.uiManager.PanelFace);
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelStart, 0);
        close(1);
        PanelPlatformSelect panel =GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelPlatformSelect, 0) as PanelPlatformSelect ;
        panel.setShareContent("一个支持各种姿势打炮的游戏", "我在《坦克啪啪啪》游戏中获得第" + m_textRank.text + "名，炫酷的打炮姿势让我根本停不下来，欢迎加入哟！    " + ShareManager.ShareUrl);
    }
    /// <summary>
    /// 更新成绩面板信息
    /// </summary>
    /// <param name="score"></param>
    /// <param name="bestScore"></param>
    /// <param name="kill"></param>
    public void updatePanelInfo(int score, int bestScore, int kill)
    {
        m_textScore.text = score.ToString();
        m_textBestScore.text = bestScore.ToString();
        m_textKill.text = kill.ToString();
        m_textRank.text = GameManager.Instance.mapManager.PlayerRank.ToString();
        // A tie also counts as a new best: a score of 80 with a best of 80 shows the animation.
        if (score >= bestScore)
        {
            // Only ever set to true here; close resets it, so a later game without a new best does
            // not show it.
            m_animatorNewBest.SetBool("Show",true );
        }
    }


    protected override void OnOpenComplete()
    {
        AudioManager.instance.stopBackgroundMusic();

        m_animatorSeal.SetBool("Open", true);

        // The network state is checked each time the panel finishes opening, so the error text
        // reflects that moment.
        if (HttpManager.Instance.NetAvailable == true)
        {
            m_textNetError.SetActive(false);
        }
        else
        {
            m_textNetError.SetActive(true);
        }
    }

    public override void close(int animateType=1)
    {
        base.close(animateType);
        m_animatorNewBest.SetBool("Show", false);
        m_animatorSeal.SetBool("Open", false);
    }

    /// <summary>
    /// 再来一次
    /// </summary> 
    void OnRestartBtnClick()
    {
        AudioManager.instance.playSound("click.mp3");
        GameManager.Instance.mapManager.restart();
        // Resets the seal so its open animation can play again on the next game over; close does
        // it for the other exit paths.
        m_animatorSeal.SetBool("Open",false);
        close(1);
    }

    void onGoBackStartPanel()
    {
        AudioManager.instance.playSound("click.mp3");
        AudioManager.instance.stopSoundOutGame();
        AudioManager.instance.playLoginSound("login.mp3");
        // Leaving for the start screen closes the in-game face panel and switches the in-game
        // sounds to the login music before this panel closes.
        GameManager.Instance.uiManager.closePanel(GameManager.Instance.uiManager.PanelFace);
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelStart, 0);
        close(1);
    }


}
