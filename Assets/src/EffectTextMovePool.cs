/*
 * Keeps two reusable "+value" text effects under the world UI and hands them out in turn. Start
 * builds two scaled container objects, each holding an instance made from item. Create takes the
 * oldest effect, updates and shows it, and moves it to the end of the list. It then rescales every
 * container and stacks them above the given point. Awake sets instance so other code can reach the
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectTextMovePool : MonoBehaviour {

    public static EffectTextMovePool instance;

    public GameObject item;

    private GameObject container;

    private Vector3 m_initScale = new Vector3(0.01875f, 0.01875f, 1);

    private List<GameObject> m_list = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < 2; i++)
        {
            container = new GameObject();
            container.transform.localScale = new Vector3(0.05f, 0.05f, 1);
            container.transform.SetParent(GameManager.Instance.ui_world, false);
            item = GameObject.Instantiate(item);
            item.transform.SetParent(container.transform);

            m_list.Add(item);
        }
    }

    //添加特效
    public GameObject Create(string str,Vector3 pos, float tankSize)
    {
        // Requires Start to have filled the list; index 0 is always the effect used least
        // recently.
        GameObject ret = m_list[0];

        ret.GetComponent<EffectText>().UpdateText(str);
        ret.SetActive(true);
        m_list.RemoveAt(0);
        m_list.Add(ret);
        pos.z = -5;
        // Runs from the newest entry down while pos.y keeps growing: starting from y, the newest
        // sits at y + 1.9 and the older one at y + 1.9 + 0.7 = y + 2.6.
        for (int i = m_list.Count; i > 0; i--)
        {
            pos.y = pos.y + (float)i * 1.2f - 0.5f;
            
            // Scale follows the square root of half the tank size: tankSize 2 gives m_initScale,
            // and tankSize 8 gives twice that.
            m_list[i - 1].transform.parent.localScale = m_initScale * Mathf.Pow((0.5f*tankSize),0.5f);
            m_list[i - 1].transform.parent.localPosition = pos;
        }
        return ret;
    }
}
