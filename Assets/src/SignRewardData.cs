/*
 * Loads the sign-in reward table from text into a static list, starting coroutines on the given
 * SceneTrans that load each reward's image and the shared signed image from StreamingAssets. The
 * first data row is not stored; its third and fourth columns replace SignRewardItem's default
 * reward name and number. The images load asynchronously, so rewardSprite and SignedSprite stay
 * null until their loads finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class SignRewardData
{
	private static List<SignRewardData> m_allSignRewardList = new List<SignRewardData>();

	public int id;
	public string tips;
	public string reward;
	public Sprite rewardSprite;
	public int number;
	public int state;         //0为签到  1为已签到  
	public static Sprite SignedSprite{get;private set;}

	public enum RewardState {
		None = 0,
		Rewarded = 1,
	}

	/// <summary>
	/// 解析txt文件方法
	/// </summary>
	public static void parse(string content, SceneTrans trans)
	{
		string[] arr= TxtParser.readLines(content);
		for (int i = 1; i < arr.Length; i++)
		{
			string line = arr[i];
			List<string> result = TxtParser.splitLine(line);
			if (result.Count > 0)
			{
                if (i == 1)
                {
                    SignRewardItem.defaultRewardName = result[2].Trim();
                    SignRewardItem.defaultRewardNumber =  int.Parse(result[3].Trim());
                }
                else
                {
				    SignRewardData m_data = new SignRewardData ();
				    // Columns are id, tips, reward image name and number; a non-numeric id or
				    // number makes int.Parse throw.
				    m_data.id = int.Parse (result [0]);
				    m_data.tips = result [1];
				    m_data.reward = result [2];
				    // The coroutine keeps this instance, so the sprite lands on the same object
				    // stored in the list after parse returns.
				    trans.StartCoroutine (LoadRewardTexture (m_data));
				    m_data.number = int.Parse (result [3]);
				    // The list is never cleared here, so every parse call appends.
				    m_allSignRewardList.Add (m_data);
                }
			}
		}
		trans.StartCoroutine (LoadSignedTexture ());
	}

	public static List<SignRewardData> GetAllSignRewardsList()
	{
		return m_allSignRewardList;
	}

	/// <summary>
	/// 加载签到物品图片资源
	/// </summary>
	private static IEnumerator LoadRewardTexture(SignRewardData data)
	{
		WWW www = new WWW (PathUtils.StreamingAssetsPath + "signReward/"+data.reward+".png");
		yield return www;

		if (!string.IsNullOrEmpty (www.error)) 
		{
			Debug.LogError (www.error);
		} 
		else 
		{
			// Vector2.zero puts the sprite's pivot at its bottom-left corner.
			data.rewardSprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), Vector2.zero);
		}
	}

	private static IEnumerator LoadSignedTexture()
	{
		WWW www = new WWW(PathUtils.StreamingAssetsPath+"signReward/signed.png");
		yield return www;

		if (!string.IsNullOrEmpty (www.error)) 
		{
			Debug.LogError ("找不到'已签到'图标");
		} 
		else 
		{
			SignedSprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), Vector2.zero);
		}
	}

}
