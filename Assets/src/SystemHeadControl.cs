/*
 * Singleton cache of head sprites. Start starts one load coroutine for each HeadData image. Each
 * coroutine stores its sprite under the full streaming-assets URL. getHeadImageByUrl returns null
 * until that image has loaded, or when its load failed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SystemHeadControl:MonoBehaviour
{
    public static SystemHeadControl instance;

    private Dictionary<string, Sprite> m_headDic = new Dictionary<string, Sprite>();

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        List<HeadData> headDataList = HeadData.getHeadDataList();
        // Counts from 1 and reads index i - 1, so every entry is visited once.
        for (int i = 1; i <= headDataList.Count; i++)
        {
            StartCoroutine(LoadHeadImage(headDataList[i - 1].image));
        }
    }

    private IEnumerator LoadHeadImage(string imageName)
    {
        WWW www = new WWW(PathUtils.StreamingAssetsPath + "skin/" + imageName);
        yield return www;
        if (www.error != null)
        {
            print(www.error);
        }
        else
        {
            Sprite tempSprite = new Sprite();
            Texture2D texture = www.texture;
            // Uses the whole texture with a bottom-left pivot.
            tempSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            // Two list entries with the same image keep the first one's sprite.
            add(PathUtils.StreamingAssetsPath + "skin/" + imageName, tempSprite);
        }
    }

    public Sprite getHeadImageByUrl(string url)
    {
        // Unknown URLs and images still loading both give null, so callers must check the result.
        if(m_headDic.ContainsKey(url))
        {
            return m_headDic[url];
        }
        return null;
    }

    public void add(string key, Sprite value)
    {
        if (!m_headDic.ContainsKey(key))
        {
            m_headDic.Add(key, value);
        }
    }
 }
