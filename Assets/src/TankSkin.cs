/*
 * Swaps the tank's Spine skeleton data by skin ID. The lookup table is static and shared by every
 * tank. It is filled from the first instance's array, mapping 10001, 10002 and so on to the array
 * entries in order.
 */
using UnityEngine;

public class TankSkin : MonoBehaviour {
    private static System.Collections.Generic.Dictionary<int, Spine.Unity.SkeletonDataAsset> s_skins = new System.Collections.Generic.Dictionary<int, Spine.Unity.SkeletonDataAsset>();
    private Spine.Unity.SkeletonAnimation m_skeletonAnimation;
    public Spine.Unity.SkeletonDataAsset[] skele_tank;

    private bool m_skeletonValid = false;
    private int m_skinID = 10001;
    public int skinID
    {
        get { return m_skinID; }
    }
    private void Awake()
    {
        m_skeletonAnimation = gameObject.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
        // The table is filled only while it is empty, so the arrays on later instances are
        // ignored.
        if(s_skins.Count == 0){
            for (int i = 0; i < skele_tank.Length; i++)
            {
                s_skins.Add(10001 + i, skele_tank[i]);
            }
        }      
    }
    void Start () {     
        m_skeletonValid = true;
        if (m_skinID != 0)
            setSkin(m_skinID);
    }

    public void setSkin(int skinID)
    {
        m_skinID = skinID;
        // Before Start runs, setSkin only stores the ID, and Start then applies it.
        if (m_skeletonValid)
        {
            m_skeletonAnimation.skeletonDataAsset = s_skins[m_skinID];
            m_skeletonAnimation.Initialize(true);
            m_skeletonAnimation.state.SetAnimation(0, "yidong", true);
        }
    }
}
