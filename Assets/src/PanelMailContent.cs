/*
 * Shows one mail. The mailData setter fills in the title and body, clears the old reward icons,
 * and adds a gold RewardItem when gold is above 0. It then adds one RewardItem for each skin entry
 * in rewards. UpdateMailState sets the shared MailData to state 1 and redraws the mail list rows
 * without sorting them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMailContent : AbsPanel
{
    #region 私有属性声明区

    private MailData m_mailData;
    private Text title;
    private Text txtContent;
    private Button btnConfirm;
    private int rewardsCount;


    #endregion

    #region 公开属性声明区

    public GameObject rewardItemPrefab;

    #endregion

    #region 私有属性声明区
    private Transform rewardShowBar;

    #endregion


    #region 公开方法声明区

    public MailData mailData
    {
        get
        {
            return m_mailData;
        }
        set
        {
            m_mailData = value;
            title.text = mailData.title;
            txtContent.text = mailData.content;
            // Each child is moved out to the root before Destroy. Destroy only takes effect at the
            // end of the frame, so without the move childCount would never drop and the loop would
            // not end.
            while (rewardShowBar.childCount > 0)
            {
                var child = rewardShowBar.GetChild(0).gameObject;
                child.transform.SetParent(base.transform.root);
                Destroy(child);
            }
            if (mailData.gold > 0)
            {
                // Only the path and count are set here. RewardItem loads its texture in its own
                // Start, which runs later.
                RewardItem gold = GameObject.Instantiate(rewardItemPrefab).GetComponent<RewardItem>();
                gold.rewardTexturePath = "signReward/jinbi.png";
                gold.rewardsCount = mailData.gold;

                gold.transform.SetParent(rewardShowBar, false);
            }
            if (!string.IsNullOrEmpty(mailData.rewards))
            {

                // The expected format is "id,count" pairs joined by ';'. For example, "3,2;5,1"
                // gives skin 3 with count 2 and skin 5 with count 1. An empty or malformed entry
                // makes int.Parse throw.
                string[] temp = mailData.rewards.Split(';');

                foreach (var tempItem in temp)
                {
                    string[] temp2 = tempItem.Trim().Split(',');

                    int skinId = int.Parse(temp2[0].Trim());
                    int skinCount = int.Parse(temp2[1].Trim());

                    // A skin id missing from the skin list shows no reward.
                    SkinData skin = SkinData.getSkinDataList().Find(x => x.id == skinId);
                    if (skin == null) continue;

                    RewardItem item = GameObject.Instantiate(rewardItemPrefab).GetComponent<RewardItem>();
                    item.rewardTexturePath = "skin/" + skin.skin + ".png";
                    item.rewardsCount = skinCount;

                    item.transform.SetParent(rewardShowBar, false);

                    item.transform.SetAsLastSibling();
                }
            }
        }
    }

    #endregion

    #region 私有方法声明区

    void Awake()
    {
        init();
        title = TransformUtil.AdvancedFind(transform, "Title").GetComponent<Text>();
        txtContent = TransformUtil.AdvancedFind(transform, "TxtContent").GetComponent<Text>();

        rewardShowBar = TransformUtil.AdvancedFind(transform, "RewardShowBar");

        btnConfirm = TransformUtil.AdvancedFind(transform, "BtnConfirm").GetComponent<Button>();
        btnConfirm.onClick.AddListener(() =>
        {
            close(1);
        });
    }
    

    /// <summary>
    /// 此方法当邮件领取成功后, 会被调用
    /// </summary>
    public void UpdateMailState()
    {
        // This is the same MailData object that the MailItem row holds, so redrawing the rows
        // shows the mail as read.
        mailData.state = 1;
        GameManager.Instance.uiManager.getPanel<PanelMail>(GameManager.Instance.uiManager.PanelMail).UpdateMailItemsLocalAndNotSort();
    }

    #endregion


}
