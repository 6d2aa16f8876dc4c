/*
 * Passes pool events on to the tank's data, fire, move and name components. willEnterPool clears
 * each one and then deactivates the object. beforeReuse reactivates the object first, so the
 * components reset while active.
 */
using UnityEngine;


/// <summary>
/// 坦克预制体 如果不丢弃 在被收回到内存池后进行清理
/// </summary>
public class TankReuse : MonoBehaviour {
    TankData m_td;
    TankFire m_tf;
    TankMove m_tm;
    TankName m_tn;
    private void Awake()
    {
        m_td = GetComponent<TankData>();
        m_tf = GetComponent<TankFire>();
        m_tm = GetComponent<TankMove>();
        m_tn = GetComponent<TankName>();
    }
    /// <summary>
    /// 被收回到内存池前清除
    /// </summary>
    public void willEnterPool()
    {
        m_td.willEnterPool();
        m_tf.willEnterPool();
        m_tm.willEnterPool();
        m_tn.willEnterPool();
        // Deactivation comes last, so each component's cleanup runs first.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 被重用前清除
    /// </summary>
    public void beforeReuse()
    {
        gameObject.SetActive(true);
        m_td.beforeReuse();
        m_tf.beforeReuse();
        m_tm.beforeReuse();
        m_tn.beforeReuse();
    }
}
