/*
 * Popup announcing the cumulative sign-in day and its reward. Each time it is enabled it reads the
 * static signDay, which PanelSign sets before opening it. It then asks PanelSign.instance for the
 * reward sprite and count.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSignPop : AbsPanel
{
    public static int signDay;
    public Text txtTotalSignTips;
    public Image imgWuPin;
    public Text txtWuPinCount;
    public Button btnConfirm;
    void Awake()
    {
        init();
        btnConfirm.onClick.AddListener(OnConfirmClick);
    }

    void OnEnable()
    {
        txtTotalSignTips.text = "累计签到" + signDay + "天";//第几天
        loadTexture(PanelSign.instance.GetRewardByDay(signDay));//显示什么物品，以及数量
        txtWuPinCount.text = "X" + PanelSign.instance.GetRewardsCount(signDay);
    }

    void OnConfirmClick()
    {
        close(1);
    }

    void loadTexture(SignRewardData data)
    {
        imgWuPin.sprite = data.rewardSprite;
        imgWuPin.rectTransform.localScale = Vector3.one;
        // Rewards whose name contains "pifu" get a fixed 80x100 image, centred, with the count
        // hidden. All other rewards use the sprite's native size, a small upward offset and a
        // visible count.
        if (data.reward.Contains("pifu"))
        {
            imgWuPin.rectTransform.sizeDelta = new Vector2(80, 100);
            imgWuPin.rectTransform.localPosition = Vector3.zero;
            txtWuPinCount.gameObject.SetActive(false);
        }
        else
        {
            imgWuPin.SetNativeSize();
            imgWuPin.rectTransform.localPosition = new Vector3(0.0f, 7.7f, 0.0f);
            txtWuPinCount.gameObject.SetActive(true);
        }
    }
}
