/*
 * Revive prompt that names the killer and counts down five seconds. The player is revived when the
 * timer runs out or when the button is pressed. open resets the timer and clears pause, and Update
 * ticks it each frame. The revive handler sets pause, so the countdown stops until the panel opens
 * again. In online mode the fight network layer is asked to revive; in any other mode the map
 * manager revives the player locally.
 */
using UnityEngine.UI;

public class PanelRevive : AbsPanel
{
    private Text m_textDeadDetail;
    private Button m_btnRevive;
    private Text m_textReviveCountdown;
    private float m_time; // seconds
    private int m_secondsLeft;
    private bool pause;

    void Awake()
    {
        m_textDeadDetail = base.transform.Find("TextDeadDetail").GetComponent<Text>();
        m_btnRevive = base.transform.Find("ButtonRevive").GetComponent<Button>();
        m_btnRevive.onClick.AddListener(OnBtnReviveClick);
        m_textReviveCountdown = base.transform.Find("ButtonRevive/Text").GetComponent<Text>();
        init();
    }

    void Update()
    {
        if (this.pause)
        {
            return;
        }
        m_time -= UnityEngine.Time.deltaTime;
        if(m_time < 0)
        {
            m_time = 0;
            this.OnBtnReviveClick();
        }
        // The label refreshes only when the whole-second part changes; the (int) cast truncates,
        // so 4.98 s already shows 4.
        if(m_secondsLeft != (int)m_time)
        {
            m_secondsLeft = (int)m_time;
            this.updateTimeLeft();
        }
    }

    public void setKiller(string name)
    {
        m_textDeadDetail.text = "<color='#566167'>您被</color>" + "<color='#FF4141FF'>" + name + "</color>" + "<color='#566167'>击杀</color>";
    }

    public override void open(int animateType)
    {
        m_time = 5;
        m_secondsLeft = 5;
        updateTimeLeft();
        this.pause = false;
        base.open(animateType);
    }

    void OnBtnReviveClick()
    {
        AudioManager.instance.playSound("clickRevive.mp3");
        this.pause = true;
        if (GameData.playMode == AppConst.MODE_ONLINE)//联网对战
        {
            FightNetControl.revive();
        }
        else 
        {
            GameManager.Instance.mapManager.playerRevive();
        }
        this.close(1);
    }

    void updateTimeLeft()
    {
        m_textReviveCountdown.text = "立即复活（" + m_secondsLeft.ToString() + "s）";
    }
}
