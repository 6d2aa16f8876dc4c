/*
 * Popup that shows a single reward. LoadReward hands the path and count to the child RewardItem,
 * which loads the texture again. The confirm button closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelRewardPop : AbsPanel
{
    #region 私有属性声明区

    private RewardItem item;

    #endregion

    #region 私有属性声明区

    private Button confirmButton;

    #endregion

    #region 私有方法声明区
    void Awake()
    {
        init();
        // Takes the first RewardItem found on this object or its children.
        item = GetComponentInChildren<RewardItem>();
        confirmButton = TransformUtil.AdvancedFind(transform, "ConfirmButton").GetComponent<Button>();
        confirmButton.onClick.AddListener(() =>
        {
            close(1);
        });
    }
    #endregion

    #region 公开方法声明区

    public void LoadReward(string texturePath, int count)
    {
        item.LoadReward(texturePath, count);
    }

    #endregion
}
