/*
 * Panel with one child named Button that quits the application when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelNetDisconnected : AbsPanel
{
   

    void Awake()
    {
        Button btn = transform.Find("Button").GetComponent<Button>();
        btn.onClick.AddListener(OnBtnClick);
    }

    private void OnBtnClick()
    {
        Application.Quit();
    }
}
