/*
 * Makes the Button on the same object quit the application when clicked, and removes every click
 * listener from that button when the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 网络发生异常时的错误按钮
/// </summary>
public class ButtonNetException : MonoBehaviour {

    private Button m_button;


    void Awake()
    {
        m_button = GetComponent<Button>();
        m_button.onClick.AddListener(OnButtonClick);
    }

    void OnDestroy() {
        m_button.onClick.RemoveAllListeners();
    }
    
    //点击退出游戏按钮
    private void OnButtonClick()
    {
        Application.Quit();
    }

}
