/*
 * Drives the in-game display: weight, kills, round countdown, the player's rank, a ten-row
 * leaderboard and the daily best. ROUND_START resets the timer and unpauses it. Update then counts
 * down each frame, rewrites the mm:ss text only when a whole second changes, and fires TIME_IS_UP
 * once at zero. TANK_WEIGHT_CHANGE only sets a dirty flag, which a coroutine checks every half
 * second while the panel is enabled, refreshing the leaderboard and daily best. In debug mode, a
 * text box also keeps labelled lines updated in place.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// 界面上面板
/// </summary>
public class PanelFace : AbsPanel
{
    private Text m_textWeight;
    private Text m_textRank;
    private Text m_textKill;
    private Text m_textTime;
    /// <summary>
    /// Static so that the static addDebugLog can reach it; it holds the text of whichever instance
    /// ran Awake last.
    /// </summary>
    public static Text m_textDebug;
    public float m_time;
    /// <summary>
    /// Starts at -1, so the first showWeight call with any other value writes the text.
    /// </summary>
    private int m_weight = -1;
    private int m_minute;
    private int m_secend;

    private Text m_textTodayBestName;
    private Text m_textTodayBestScore;
    private Animator m_AnimatorTextWeight;
    private Animator m_AnimatorTextKill;

    private List<Text> m_listNames = new List<Text>();
    private List<Text> m_listScores = new List<Text>();

    //the old tag,when dirtyUpdateTag equals true,the dirty will update
    private bool dirtyUpdateTag = false;


    /// <summary>
    /// Starts paused, so Update does not count down until ROUND_START arrives.
    /// </summary>
    private bool isPause = true;

    void Awake()
    {
        m_textWeight = transform.Find("TextWeight/Text").gameObject.GetComponent<Text>();
        m_textRank = transform.Find("TextRank").gameObject.GetComponent<Text>();
        m_textTime = transform.Find("TextTime").gameObject.GetComponent<Text>();
        m_textKill = transform.Find("TextKill/Text").gameObject.GetComponent<Text>();


        m_textDebug = transform.Find("TextDebug").gameObject.GetComponent<Text>();
        if (!AppConst.isDebug)
        {
            m_textDebug.gameObject.SetActive(false);
        }


        m_textTodayBestName = transform.Find("Rank/TextDailyBest_Name").GetComponent<Text>();
        m_textTodayBestScore = transform.Find("Rank/TextDailyBest_Score").GetComponent<Text>();

        // Names and scores are added in rank order, so index i in both lists is rank i+1, and
        // updateRank pairs them by that index.
        m_listNames.Add(transform.Find("Rank/Text_Name_1").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_2").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_3").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_4").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_5").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_6").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_7").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_8").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_9").GetComponent<Text>());
        m_listNames.Add(transform.Find("Rank/Text_Name_10").GetComponent<Text>());


        m_listScores.Add(transform.Find("Rank/Text_Score_1").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_2").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_3").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_4").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_5").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_6").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_7").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_8").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_9").GetComponent<Text>());
        m_listScores.Add(transform.Find("Rank/Text_Score_10").GetComponent<Text>());
        m_AnimatorTextWeight = transform.Find("TextWeight/Text").GetComponent<Animator>();
        m_AnimatorTextKill = transform.Find("TextKill/Text").GetComponent<Animator>();

        GlobalEventDispatcher.addEventListener(EventNames.ROUND_START, OnRoundStart);

        init();

    }

    void Start()
    {
        updateRank();

        GlobalEventDispatcher.addEventListener(EventNames.TANK_WEIGHT_CHANGE, OnTankWeightChange);
    }


    void OnEnable()
    {
        // The polling coroutine starts on each enable and OnDisable stops it, so refreshes flagged
        // while disabled wait until the panel is enabled again.
        StartCoroutine(delayUpdate());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void showWeight(float value)
    {
        // The raw float is compared with the stored int, so 12.4 after 12 passes the test but the
        // text stays "12t"; only the truncated whole number is shown.
        if (m_weight != value)
        {
            m_weight = (int)value;
            m_textWeight.text = m_weight + "t";
        }
    }

    public void showKill(int kill)
    {
        m_textKill.text = kill.ToString();
    }

    #region Debug Tool
    public static void addDebugLog(string log, string value = "")
    {
        if (AppConst.isDebug == false)
            return;
        if (m_textDebug != null)
        {
            // Each entry is one line that begins with its label, found by the first match anywhere
            // in the text.
            int startIndex = m_textDebug.text.IndexOf(log);
            if (startIndex == -1 || m_textDebug.text.Length == 0)
            {
                // 添加日志
                if (value != null)
                    m_textDebug.text += log + value + "\n";
            }
            else
            {
                // 更改日志
                int endIndex = m_textDebug.text.IndexOf("\n", startIndex);
                // The old line is removed from its label up to, but not including, its newline,
                // then label plus value is inserted at the same spot. For example, "x：1\n" with
                // log "x：" and value "2" gives startIndex 0 and endIndex 3, leaving "\n", then
                // "x：2\n". A null value instead also removes the newline, deleting the line.
                m_textDebug.text = m_textDebug.text.Remove(startIndex, endIndex - startIndex); // 删除之前的数据
                if (value != null)
                    m_textDebug.text = m_textDebug.text.Insert(startIndex, log + value);   // 添加新数据
                else
                    m_textDebug.text = m_textDebug.text.Remove(startIndex, 1);   // 删除换行符
            }
        }
    }
    #endregion

    void Update()
    {
        TankData player = GameManager.Instance.mapManager.getTankByID(GameData.TANK_ID_PLAYER);
        if (player != null)
        {
            addDebugLog("调试信息：", string.Empty);
            addDebugLog("坦克的位置x：", player.transform.position.x.ToString());
            addDebugLog("坦克的位置y：", player.transform.position.y.ToString());

        }
        if (isPause == false)
        {
            m_time -= Time.deltaTime;
            if (m_time < 0)
            {
                // Clamping to zero and pausing makes TIME_IS_UP fire once per round, and the
                // display below still updates to 00:00 on this frame.
                m_time = 0;
                isPause = true;
                GlobalEventDispatcher.dispatchEvent(EventNames.TIME_IS_UP, null);

            }
            // For example, m_time 125.7 gives minute 2 and second 5 (125.7 % 60 is 5.7,
            // truncated), shown as "02:05".
            int newMinute = (int)(m_time / 60);
            int newSecend = (int)(m_time % 60);
            if (newMinute != m_minute || newSecend != m_secend)
            {
                m_minute = newMinute;
                // Counts whole minutes elapsed: with ROUND_TIME 300, 5 − 2 − 1 = 2 while the
                // display shows 02:xx, and 0 while it shows 04:xx.
                AppConst.MinutePassed = Mathf.CeilToInt(AppConst.ROUND_TIME / 60)- m_minute-1;
                m_secend = newSecend;
                // Each part below 10 gets a leading zero, which gives mm:ss; a minute value of 100
                // or more is printed in full.
                if (newSecend < 10)
                {
                    if (newMinute < 10)
                    {
                        m_textTime.text = "0" + m_minute + ":0" + m_secend;
                    }
                    else
                    {
                        m_textTime.text = m_minute + ":0" + m_secend;
                    }
                }
                else
                {
                    if (newMinute < 10)
                    {
                        m_textTime.text = "0" + m_minute + ":" + m_secend;
                    }
                    else
                    {
                        m_textTime.text = m_minute + ":" + m_secend;
                    }
                }
            }
        }
    }

    void OnRoundStart(UnityEngine.Object o)
    {
        isPause = false;
        // A new round restarts from the full ROUND_TIME, even if a countdown is already running.
        m_time = AppConst.ROUND_TIME;
    }

    void OnTankWeightChange(UnityEngine.Object arg0)
    {
        dirtyUpdateTag = true;
    }

    private void updateDailyBest()
    {
        m_textTodayBestName.text = GameData.dailyBestName;
        m_textTodayBestScore.text = GameData.dailyBestWeight.ToString();
    }

    IEnumerator delayUpdate()
    {
        WaitForSeconds wait = new WaitForSeconds(0.5f);
        while (true)
        {
            if (dirtyUpdateTag)
            {
                updateRank();
                updateDailyBest();
                dirtyUpdateTag = false;
            }
            yield return wait;
        }
    }

    void updateRank()
    {
        for (int i = 0; i < m_listNames.Count; i++)
        {
            // Reads the first ten entries of mapManager.m_rank by index, so that list needs at
            // least ten entries.
            RankData rankData = GameManager.Instance.mapManager.m_rank[i];
            Text textName = m_listNames[i];
            Text textScore = m_listScores[i];
            // Rows with a zero score are hidden, but their name and score are still written below.
            if (rankData.score == 0)
            {
                textName.gameObject.SetActive(false);
                textScore.gameObject.SetActive(false);
            }
            else
            {
                textName.gameObject.SetActive(true);
                textScore.gameObject.SetActive(true);

            }
            textName.text = rankData.name;
            textScore.text = rankData.score.ToString();
            if (rankData.id == GameData.TANK_ID_PLAYER)
            {
                // The player's own row is tinted red and the other rows grey-blue; the score text
                // copies the name's color.
                textName.color = new Color(251f / 255, 85f / 255, 85f / 255, 1);
            }
            else
            {
                textName.color = new Color(86f / 255, 97f / 255, 103f / 255, 1);

            }
            textScore.color = textName.color;
        }

        // Searches the whole ranking, not just the ten rows shown, so the label can read beyond
        // 10. If the player is absent, the label keeps its old text.
        for (int i = 0; i < GameManager.Instance.mapManager.m_rank.Count; i++)
        {
            if (GameManager.Instance.mapManager.m_rank[i].id == GameData.TANK_ID_PLAYER)
            {
                m_textRank.text = "排名：" + (i + 1);
                break;
            }
        }
    }

    public void ShowTextWeightEffect()
    {
        // Restarts EffectScale on layer 0 from normalized time 0, so repeated calls replay it from
        // the beginning.
        m_AnimatorTextWeight.Play("EffectScale", 0,0);
    }

    public void ShowTextKillEffect()
    {
        m_AnimatorTextKill.Play("EffectScale", 0, 0); 
    }
}
