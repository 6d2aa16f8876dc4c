/*
 * Confirmation popup that PanelShare opens after copying the share link; its confirm button plays
 * a click sound and closes it.
 */
using UnityEngine.UI;

public class PanelCopySucceed : AbsPanel
{

    private Button m_BtnConfirm;

    void Awake()
    {
        m_BtnConfirm = transform.Find("BtnConfirm").GetComponent<Button>();
        m_BtnConfirm.onClick.AddListener(OnCloseHandler);
        init();
    }

    private void OnCloseHandler()
    {
        AudioManager.instance.playSound("click.mp3");
        this.close(1);
    }
}
