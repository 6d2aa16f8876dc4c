using UnityEngine;
using System.Collections;

public class TankFire : MonoBehaviour {
    Transform m_firePos;
    TankData m_td;
    /// <summary>
    /// 冷却时间
    /// </summary>
    private float m_fireCD = 0;
    /// <summary>
    /// AI攻击 延时
    /// </summary>
    private bool m_aiFireDelaying = false;
    private Spine.Unity.SkeletonAnimation m_skeletonAnimation;
    private TankName m_tn;
    
    void Awake () {
        m_firePos = transform.Find("firePos");//开火位置
        m_td = gameObject.GetComponent<TankData>();
        m_tn = gameObject.GetComponent<TankName>();
        m_skeletonAnimation = gameObject.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
    }
    void Start()
    {
        
    }
    private void OnDestroy()
    {
        updateFireCDView(0);//清除cd
        if (m_skeletonAnimation != null && m_skeletonAnimation.state != null)
            m_skeletonAnimation.state.Complete -= CompleteDelegate;
    }
	void Update () {
        if (GameData.paused) return;
        if (m_td.controlType == AppConst.CONTROL_BY_PLAYER_INPUT)
            fireByPlayerInput();
        else if (m_td.controlType == AppConst.CONTROL_BY_AI)
            fireByAI();
    }
    private float m_aiTime;
    public void startAttackAI(float duration)
    {
        m_aiTime = duration;
    }
    private void fireByAI()
    {
        if (m_aiTime > 0)
        {
            m_aiTime -= Time.deltaTime;

            if (!m_aiFireDelaying && m_fireCD <= 0)
            {
                fireAction();
            }
        }
    }
    void fireByPlayerInput()
    {
        if (m_td.Invincible)
            return;
        bool fire = false;
#if UNITY_EDITOR || UNITY_STANDALONE_WIN
        fire = FireButton.pressed;
#endif     
        if (fire && m_fireCD <= 0)
        {
            if (m_td.Size >= 5)
                AudioManager.instance.playSound("fire2.mp3");
            else
                AudioManager.instance.playSound("fire1.mp3");
            fireAction();
        }
    }
    void createBullet()
    {
        GameManager.Instance.mapManager.createBullet(m_td, m_firePos.position, m_firePos.rotation);
    }
    /// <summary>
    /// 开火动作
    /// </summary>
    public void fireAction()
    {
        m_fireCD = AppConst.FIRE_CD;
        m_skeletonAnimation.state.SetAnimation(0, AppConst.TANK_ANIM_FIRE, false);
        if (m_td.id == GameData.TANK_ID_PLAYER)
        {
            if (GameData.playMode == AppConst.MODE_ONLINE)
            {
                float radian = (m_firePos.rotation.eulerAngles.z * Mathf.Deg2Rad);
                Vector3 dir = new Vector3(Mathf.Cos(radian), Mathf.Sin(radian), 0);

                m_td.bulletIDbyServer = GameData.sessionID + GameManager.Instance.mapManager.getBulletCount(m_td.id);
                FightNetControl.tankFire(m_td.bulletIDbyServer, (int)(dir.x * 100), (int)(dir.y * 100), (int)(m_firePos.position.x * 100), (int)(m_firePos.position.y * 100));
            }
            createBullet();
        }           
        else
            StartCoroutine(enemyFire());
        m_skeletonAnimation.state.Complete += CompleteDelegate;
        StartCoroutine(firePreparing());
    }
    IEnumerator enemyFire()
    {
        m_aiFireDelaying = true;
        yield return new WaitForSeconds(0.35f);
        m_aiFireDelaying = false;
        createBullet();
    }

    IEnumerator firePreparing()
    {
        while (true)
        {
            m_fireCD -= Time.deltaTime;
            if (m_fireCD < 0)
            {
                m_fireCD = 0;
                updateFireCDView(m_fireCD / AppConst.FIRE_CD);
                break;
            }
            updateFireCDView(m_fireCD / AppConst.FIRE_CD);
            yield return null;
        }
    }
    /// <summary>
    /// 更新CD界面
    /// </summary>
    /// <param name="percent"></param>
    void updateFireCDView(float percent)
    {
        float v = 1 - percent;//充能进度
        if (m_td.id == GameData.TANK_ID_PLAYER)
            FireButton.Instance.updateCD(v);
        m_tn.updateFireCD(v);
    }
    public void clearFireCDTime()
    {
        m_fireCD = 0;
    }

    public void CompleteDelegate(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        m_skeletonAnimation.state.Complete -= CompleteDelegate;
        m_skeletonAnimation.state.SetAnimation(0, AppConst.TANK_ANIM_MOVE, true);
    }
    public void beforeReuse()
    {
        m_fireCD = 0;
        updateFireCDView(0);
    }
    public void willEnterPool()
    {
        m_aiFireDelaying = false;
        StopAllCoroutines();
    }
}
