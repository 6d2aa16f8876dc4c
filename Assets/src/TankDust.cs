/*
 * Attaches a dust trail and a fire effect to the tank; play creates each one on first use, and
 * later play and stop calls only switch their GameObjects on and off.
 */
using UnityEngine;
/// <summary>
/// 坦克尘烟表现
/// </summary>
public class TankDust : MonoBehaviour {
    public GameObject prefab_dust1;
    public GameObject prefab_fire;
    Spine.Unity.SkeletonAnimation m_dust;
    Spine.Unity.SkeletonAnimation m_fire;
    
    void Awake () {
		
	}
	
    public void play()
    {
        if (m_dust == null)
        {
            var go = GameObject.Instantiate(prefab_dust1);
            go.transform.position = new Vector3(-0.4f, 0, 0);//尾部
            // With worldPositionStays false, the position set above becomes a local offset, so the
            // dust sits 0.4 units behind the tank's centre on its local x axis.
            go.transform.SetParent(transform,false);
            m_dust = go.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
        }
        else if (!m_dust.isActiveAndEnabled)
            m_dust.gameObject.SetActive(true);

        if (m_fire == null)
        {
            var go = GameObject.Instantiate(prefab_fire);
            go.transform.position = new Vector3(0, 0, 0);//身体中心
            go.transform.SetParent(transform, false);
            m_fire = go.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
        }
        else if (!m_fire.isActiveAndEnabled)
            m_fire.gameObject.SetActive(true);

    }
    public void stop()
    {
        // Both references start null, so stop does nothing until play has created the effects.
        if (m_dust != null && m_dust.isActiveAndEnabled)
        {
            m_dust.gameObject.SetActive(false);
        }
        if (m_fire != null && m_fire.isActiveAndEnabled)
        {
            m_fire.gameObject.SetActive(false);
        }
    }
}
