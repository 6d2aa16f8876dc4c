/*
 * Adds each frame's time and destroys its GameObject once the total exceeds delay seconds.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    private float m_time;

    public float delay = 0.1f;

    void Update()
    {
        m_time += Time.deltaTime;
        if (m_time > delay)
        {            
            Destroy(gameObject);
        }
    }
}
