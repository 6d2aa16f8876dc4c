/*
 * Freezes a Spine SkeletonAnimation by zeroing its state's TimeScale, then restores the saved
 * scale after delay seconds via a coroutine. A delay of 0 or less changes nothing.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class SkeletonAnimationDelayPlay : MonoBehaviour
{
    SkeletonAnimation m_sa;
	// Use this for initialization
	void Awake ()
    {
        m_sa = GetComponent<SkeletonAnimation>();
	}

    public float delay;

    float defaultTimeScale;

    void Start()
    {
        if (delay > 0)
        {
            defaultTimeScale = m_sa.state.TimeScale;
            m_sa.state.TimeScale = 0;//将动画完全停止，直到插入延时结束
            StartCoroutine(delayPlay());
        }
    }

    IEnumerator delayPlay()
    {
        yield return new WaitForSeconds(delay);
        m_sa.state.TimeScale = defaultTimeScale;//播放动画
    }

}
