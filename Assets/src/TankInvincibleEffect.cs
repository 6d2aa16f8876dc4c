/*
 * Shows an invincibility effect: play creates it once at the tank's centre, and later play and
 * stop calls only switch it on and off.
 */
using UnityEngine;
/// <summary>
/// 坦克 InvincibleEffect表现
/// </summary>
public class TankInvincibleEffect : MonoBehaviour {
    public GameObject prefab;
    Spine.Unity.SkeletonAnimation m_sm;
    
    void Awake () {
		
	}
	
    public void play()
    {
        if (m_sm == null)
        {
            var go = GameObject.Instantiate(prefab);
            go.transform.position = new Vector3(0, 0, 0);
            go.transform.SetParent(transform, false);
            m_sm = go.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
        }
        else if (!m_sm.isActiveAndEnabled)
            m_sm.gameObject.SetActive(true); 
    }
    public void stop()
    {
        // Before the first play the reference is null, so stop does nothing.
        if (m_sm != null && m_sm.isActiveAndEnabled)
        {
            m_sm.gameObject.SetActive(false);
        }
    }
}
