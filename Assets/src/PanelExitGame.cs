/*
 * Exit confirmation panel. Yes hands the exit to ExternalInterface.TGDidExitGame, No asks the UI
 * manager to close this panel, and init then hides the panel until it is opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelExitGame : AbsPanel {

    private Button m_btnYes;

    private Button m_btnNo;

    void Awake () {
        transform.Find("ButtonYes").GetComponent<Button>().onClick.AddListener(() =>
        {
            ExternalInterface.TGDidExitGame();
        });
        transform.Find("ButtonNo").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameManager.Instance.uiManager.closePanel(GameManager.Instance.uiManager.PanelExitGame);
        });
        init();
    }
}
