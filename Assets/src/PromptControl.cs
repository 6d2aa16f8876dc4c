/*
 * Global toast. Awake registers the instance. Start clones the item prefab under ui_overlay and
 * caches its Text and Animator. Show sets the text, brings the toast to the front, and restarts
 * "PromptChangeName" from time 0. Show needs Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromptControl : MonoBehaviour {
    public static PromptControl instance;//全局共享该脚本
    public GameObject item;//这里是指父面板。


    private Text m_TextInfo=null; 
    private Animator m_PromptAnimator;   

    void Awake()
    {
        instance = this;//初始化当前脚本
    }
 
    // Use this for initialization
    void Start()
    {


        //创建item
        item = GameObject.Instantiate(item) as GameObject;
        // false keeps the prefab's local layout instead of its world position.
        item.transform.SetParent(GameManager.Instance.ui_overlay, false);

        //得到组建
        m_TextInfo = item.transform.Find("Text").GetComponent<Text>();
        m_PromptAnimator = item.GetComponent<Animator>();
    }

    public void Show(string str)
    {
        item.SetActive(true);
        item.transform.SetAsLastSibling();
        m_TextInfo.text = str;
        m_PromptAnimator.Play("PromptChangeName", 0, 0);
    }


  

}
