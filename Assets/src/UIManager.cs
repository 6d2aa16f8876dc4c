/*
 * Opens, closes and looks up UI panels keyed by their prefab GameObject. openPanel instantiates a
 * prefab under GameManager.Instance.ui_overlay on first use and stores its AbsPanel, and later
 * calls reuse that instance. closePanel and getPanel act only on panels already opened once.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
    public GameObject prefab_tankName;

    public GameObject PanelFace;
    public GameObject PanelRevive;
    public GameObject PanelGameOver;
    public GameObject PanelRank;
    public GameObject PanelStart;
    public GameObject PanelRule;
    public GameObject PanelSetting;  
    public GameObject PanelSkin;
    public GameObject PanelGoldNotEnough;
    public GameObject PanelBuySkin;
    public GameObject PanelAccount;
    public GameObject PanelChooseHead;
    public GameObject PanelShare;
    public GameObject PanelAlreadyLogin;
    public GameObject PanelAccountInfo;
    public GameObject PanelExtend;
    public GameObject PanelCopySucceed;
    public GameObject PanelPlatformSelect;
    public GameObject PanelAnnouncementBoard;
    public GameObject PanelSign;
    public GameObject PanelSignPop;
    public GameObject PanelMail;
    public GameObject PanelMailContent;
    public GameObject PanelRewardPop;
    public GameObject PanelExitGame;

    GameObject mobileInput;

    /// <summary>
    /// Holds one AbsPanel per prefab, and no entry is removed here.
    /// </summary>
    Dictionary<GameObject, AbsPanel> allPanels = new Dictionary<GameObject, AbsPanel>();

    void Awake()
    {
        mobileInput = GameObject.Find("MobileInput");
    }

    public void setMobileInputVisible(bool value)
    {
        // mobileInput comes from a scene-wide name lookup in Awake, so an object named MobileInput
        // must exist at that point.
        mobileInput.SetActive(value);
    }

    public AbsPanel openPanel(GameObject panelName, int animateType = 1)
    {
        AbsPanel absPanel = null;
        if (allPanels.ContainsKey(panelName))
        {
            absPanel = allPanels[panelName];
        }
        else
        {
            GameObject panelObj = Instantiate(panelName) as GameObject;
            // false keeps the prefab's local layout. The root must carry an AbsPanel, since open
            // is called on it next.
            panelObj.transform.SetParent(GameManager.Instance.ui_overlay, false);            
            absPanel = panelObj.GetComponent<AbsPanel>();
            allPanels.Add(panelName, absPanel);
        }
        absPanel.open(animateType);
        return absPanel;
    }

    public void closePanel(GameObject panelName)
    {
        if (allPanels.ContainsKey(panelName))
        {
            var obj = allPanels[panelName];
            // Inactive or disabled panels and unknown prefabs are left alone.
            if (obj.isActiveAndEnabled)
                obj.close(1);
        }
    }

    public T getPanel<T>(GameObject panelName) where T : AbsPanel
    {
        T t = null;
        if (allPanels.ContainsKey(panelName))
        {
            // Returns null for a prefab never opened, and the cast throws if the stored panel is
            // not a T.
            t = (T)allPanels[panelName];
        }
        return t;
    }
}
