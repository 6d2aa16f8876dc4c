/*
 * Panel whose BtnConfirm plays the click sound and runs the animated close, just as the base
 * class's BtnClose does. init hides it until it is opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelExtend : AbsPanel
{
 
    private Button m_BtnConfirm;

    void Awake()
    {
        m_BtnConfirm = transform.Find("BtnConfirm").GetComponent<Button>();
        m_BtnConfirm.onClick.AddListener(OnClickClose);
        init();
    }

    private void OnClickClose()
    {
        AudioManager.instance.playSound("click.mp3");
        close();
    }
}
