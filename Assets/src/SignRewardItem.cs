/*
 * One cell of the sign-in calendar: assigning signReward draws it for its state, and clicking it
 * opens PanelSignPop for that day. A reward with an empty name, or the default reward at or below
 * the default number, shows no icon and ignores clicks. The defaults here hold until
 * SignRewardData.parse reads its first data row.
 */
using System.Net.Mime;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SignRewardItem : MonoBehaviour,IPointerClickHandler
{
	public static string defaultRewardName = "jinbi";
	public static int defaultRewardNumber = 5;
	private SignRewardData m_signReward;

	private Image rewardImg;
	private Color bgColor;

    public Image GetRewardImg()
    {
        return rewardImg;
    }

	public void Awake()
	{
		rewardImg = transform.FindChild ("Reward").GetComponent<Image> ();
		// The prefab background colour is kept so a signed cell can fade it and an unsigned one
		// restore it.
		bgColor = transform.GetComponent<Image> ().color;
	}

	public SignRewardData signReward 
	{
		get 
		{
			return m_signReward;
		}
		set
		{
			m_signReward = value;
		
			//state == 1则为已签到
			if (m_signReward.state == (int)SignRewardData.RewardState.Rewarded) 
			{
				Color tempColor=new Color(rewardImg.color.r, rewardImg.color.g, rewardImg.color.b,1f);
				rewardImg.color = tempColor;
				rewardImg.sprite = SignRewardData.SignedSprite;
				// Alpha 0x21/255 is about 0.13, so a signed cell's background is mostly
				// transparent under the full-opacity signed sprite.
				this.GetComponent<Image> ().color = new Color (bgColor.r, bgColor.g, bgColor.b, 0x21/255f);
			} 
			else if(m_signReward.state == (int)SignRewardData.RewardState.None)
			{
                // Example: with defaults jinbi and 5, reward jinbi with number 5 hides the icon
                // through zero alpha, while number 6 shows its sprite.
                if (string.IsNullOrEmpty (signReward.reward.Trim ()) || (defaultRewardName.Equals (signReward.reward.Trim ()) && signReward.number <= defaultRewardNumber)) 
				{
					Color tempColor=new Color(rewardImg.color.r, rewardImg.color.g, rewardImg.color.b,0f);
					rewardImg.color = tempColor;
				}
				else 
				{
					rewardImg.sprite = m_signReward.rewardSprite;
				}
				this.GetComponent<Image>().color = bgColor;
			}
			// Every state ends with a 43 by 43 icon; a state other than 0 or 1 gets only this
			// resize.
			rewardImg.rectTransform.sizeDelta = new Vector2 (43, 43);
		}
	}

	#region IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData eventData)
	{
		//空白部分或者是金币数量小于5的时候，点击不出现弹框
        if (signReward.reward.Trim() == string.Empty)
        {
            return;
        }

        if (defaultRewardName.Equals(signReward.reward.Trim()) && signReward.number <= defaultRewardNumber)
        {
            return;
        }

        // The popup reads the day from this static field, so it is set before opening.
        PanelSignPop.signDay = signReward.id;
		GameManager.Instance.uiManager.openPanel (GameManager.Instance.uiManager.PanelSignPop, 0);
	}

	#endregion
}
