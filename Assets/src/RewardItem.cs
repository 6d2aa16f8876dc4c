/*
 * Shows one reward icon with a count. A coroutine loads the texture from the streaming assets path
 * plus rewardTexturePath. It then sets the sprite and the "X" count text and fits the icon to this
 * item's size. rewardTexturePath and rewardsCount must be set before Start runs, or be passed in
 * through LoadReward. A click opens PanelRewardPop with the same values unless disableClick is
 * set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class RewardItem : MonoBehaviour, IPointerClickHandler
{

    #region 公开属性声明区
    public bool disableClick = false;
    [HideInInspector]
    public string rewardTexturePath;
    [HideInInspector]
    public int rewardsCount;

    #endregion

    #region 私有属性声明区

    private Image imgWuPin;
    private Text txtWuPinCount;
    private Vector3 localPosWith2More;
    private Vector2 defaultSize = new Vector2(27, 27);

    #endregion


    #region 公开方法声明区

    void Awake()
    {
        imgWuPin = transform.Find("ImgWuPin").GetComponent<Image>();
        txtWuPinCount = transform.Find("TxtWuPinCount").GetComponent<Text>();
        // Stores the icon's layout position for counts other than 1 and replaces the preset
        // defaultSize with the prefab's icon size.
        localPosWith2More = imgWuPin.rectTransform.localPosition;
        defaultSize = imgWuPin.rectTransform.sizeDelta;
    }

    void Start()
    {
        StartCoroutine(LoadReward());
    }

    /// <summary>
    /// 此方法外部可以调用
    /// </summary>
    public void LoadReward(string rewardTexturePath, int rewardsCount)
    {
        this.rewardTexturePath = rewardTexturePath;
        this.rewardsCount = rewardsCount;
        // Calling Start by hand starts one more load coroutine. An earlier one may still be
        // running.
        Start();
    }

    #endregion

    #region 私有方法声明区

    private System.Collections.IEnumerator LoadReward()
    {
        WWW www = new WWW(PathUtils.StreamingAssetsPath + rewardTexturePath);
        yield return www;

        if (www.error != null)
        {
            print(www.error);
        }
        else
        {

            Texture2D texture = www.texture;
            float tw = texture.width;
            float th = texture.height;
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, tw, th), Vector2.zero);
            imgWuPin.sprite = sprite;

            txtWuPinCount.text = "X" + rewardsCount;

            // A count of exactly 1 centres the icon and hides the count text.
            if (rewardsCount == 1)
            {
                imgWuPin.rectTransform.localPosition = Vector3.zero;
                txtWuPinCount.gameObject.SetActive(false);
            }
            else
            {
                imgWuPin.rectTransform.localPosition = localPosWith2More;
                txtWuPinCount.gameObject.SetActive(true);
            }

            var w = this.GetComponent<RectTransform>().sizeDelta.x;
            var h = this.GetComponent<RectTransform>().sizeDelta.y;

            // A texture within 90% of the item in both directions uses defaultSize. Anything
            // larger is scaled to 80%, keeping its aspect ratio. For example, in a 100x100 item a
            // 50x50 texture uses defaultSize, and a 200x100 texture becomes 80x40.
            if (tw <= 0.9 * w && th <= 0.9 * h)
            {
                tw = defaultSize.x;
                th = defaultSize.y;
            }
            else
            {
                float aspect = tw / th;
                if (tw > 0.8 * w)
                {
                    tw = w * 0.8f;
                    th = tw / aspect;
                }
                // The height check runs after width scaling and can shrink the icon further. For
                // example, a 100x300 texture first becomes 80x240, then 26.7x80.
                if (th > 0.8 * h)
                {
                    th = h * 0.8f;
                    tw = th * aspect;
                }
            }

            imgWuPin.GetComponent<RectTransform>().sizeDelta = new Vector2(tw, th);
        }
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (disableClick)
        {
            return;
        }
        // Opens the popup with animation type 1 and sends it the same path and count.
        var panel = GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelRewardPop,1) as PanelRewardPop;
        if (panel != null)
        {
            panel.LoadReward(rewardTexturePath, rewardsCount);
        }
    }

    #endregion
}
