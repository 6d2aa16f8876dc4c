/*
 * Daily sign-in panel that marks the reward slots already earned this month and enables the sign
 * button only while today is unsigned. Sign-in state is kept in statics so the start panel's red
 * dot can use it. A click sends the request through UINetControl. OnSignBack stores the reply,
 * redraws, and on success opens PanelSignPop. The first instance to wake is kept in instance for
 * that popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSign : AbsPanel
{
    public static int signDays = 0;
    public static bool isSigned = false;
    public Sprite greyBg;
    private Sprite yellowBg;
    private SignRewardItem[] signItems;
    private Button signBtn;
    public static PanelSign instance;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        init();
        signItems = GetComponentsInChildren<SignRewardItem>();
        foreach (SignRewardItem item in signItems)
        {
            item.Awake();
        }
        signBtn = transform.Find("SignBg/ButtonSign").GetComponent<Button>();
        signBtn.onClick.AddListener(OnSignClick);
        // The button's starting sprite is saved as the enabled look, so it can be restored after
        // greyBg has been swapped in.
        yellowBg = signBtn.GetComponent<Image>().sprite;
    }

    void OnSignClick()
    {
        UINetControl.SignIn();
    }

    void OnEnable()
    {
        this.UpdateItems();

    }

    public void UpdateItems()
    {
        // The red dot is refreshed before the active check, so it updates even while this panel is
        // hidden.
        GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart).UpdateSignRedPoint(!isSigned);
        if (!this.isActiveAndEnabled)
        {
            return;
        }
        var rewards = SignRewardData.GetAllSignRewardsList();
        for (int i = 0; i < signItems.Length && i < rewards.Count; i++)
        {
            // Slots before signDays are marked rewarded; for example, with signDays 3, indices 0
            // to 2 are rewarded and the rest are reset to none.
            if(i < signDays)
            {
                rewards[i].state = (int)SignRewardData.RewardState.Rewarded;
            }
            else
            {
                rewards[i].state = (int)SignRewardData.RewardState.None;
            }
           signItems[i].signReward = rewards[i];
        }
        if (isSigned)
        {
            signBtn.interactable = false;
            signBtn.GetComponent<Image>().sprite = greyBg;
        }
        else
        {
            signBtn.interactable = true;
            signBtn.GetComponent<Image>().sprite = yellowBg;
        }
    }

    //签到请求返回
    public void OnSignBack(com.belrario.tank.protobuf.SignInMsgDataProto signMsg)
    {
        signDays = signMsg.monthSignDays;
        isSigned = signMsg.todayIsSign;
        UpdateItems();
        if (signMsg.todayIsSign)
        {
            PanelSignPop.signDay = signDays;
            GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelSignPop, 0);
        }
    }

    public SignRewardData GetRewardByDay(int signDay)
    {
        // signDay is 1-based. The data returned is found by id, while GetRewardsCount uses list
        // position signDay − 1.
        SignRewardItem signItem = signItems[signDay - 1];
        var list = SignRewardData.GetAllSignRewardsList();
        SignRewardData signData = list.Find(x => x.id == signDay);
        return signData;
    }

    public int GetRewardsCount(int signDay)
    {
        var list = SignRewardData.GetAllSignRewardsList();
        return list[signDay - 1].number;
    }

}
