/*
 * Lists the player's mails. Opening the panel requests all mails through MailGetAll, and the reply
 * is expected to reach UpdateMailItems. UpdateMailItems resizes the pool of row objects, sorts the
 * data, and then assigns rows by index. mailDataList and mailItemList must stay paired index by
 * index. The static UnReadMailCount stores the unread count and pushes each change to PanelStart's
 * red point. InsertOneNewMail adds a mail at the front of both lists without sorting.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class PanelMail : AbsPanel {



    #region 私有属性声明区

    private Transform content;
    private Button btnDeleteRead;
    private Button btnFastCollect;
    private Text blankTips;
    /// <summary>
    /// Static, so the count is kept no matter which PanelMail instance sets it.
    /// </summary>
    private static int m_unReadMailCount;

    public static int UnReadMailCount
    {
        get
        {
            return m_unReadMailCount;
        }
        set
        {
            m_unReadMailCount = value;
            // When PanelStart is not available, the count is only stored.
            var panel = GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart);
            if(panel != null)
            {
                panel.UpdateMailRedPoint(m_unReadMailCount);
            }
        }
    }

    private List<MailData> mailDataList = new List<MailData>();
    private List<MailItem> mailItemList = new List<MailItem>();


    #endregion

    #region 公开属性声明区

    public GameObject mailItemPrefab;

    #endregion

    #region 公开方法声明区

    void Awake()
    {
        init();
        content = TransformUtil.AdvancedFind(transform, "Content");
        btnDeleteRead = TransformUtil.AdvancedFind(transform, "BtnDeleteRead").GetComponent<Button>();
        btnDeleteRead.onClick.AddListener(OnDRClick);

        btnFastCollect = TransformUtil.AdvancedFind(transform, "BtnFastCollect").GetComponent<Button>();
        btnFastCollect.onClick.AddListener(OnFCClick);

        blankTips = TransformUtil.AdvancedFind(transform, "BlankTips").GetComponent<Text>();
    }

    private void OnDRClick()
    {
        if (HttpManager.Instance.NetAvailable)
        {
            AudioManager.instance.playSound("click.mp3");
            UINetControl.MailDeleteRead();
        }
        else
        {
            TipControl.Instance.showTip("网络连接异常，请检查网络");
        }
    }

    
    private void OnFCClick()
    {
        UINetControl.MailFastCollect();
    }

    public void UpdateMailItems(List<MailData> dataList)
    {

        if (dataList == null)
        {
            return;
        }
        // Resizing runs first so there is exactly one row per mail before rows are filled. For
        // example, 3 rows and 5 mails means 2 new rows are created.
        FitContentSize(dataList.Count);
        // The list is kept by reference and sorted in place, so the caller's list is reordered as
        // well.
        mailDataList = dataList;
        mailDataList.Sort();//根据优先级灾后排列
        UpdateMailItemsLocalAndNotSort();

        // The blank tip shows only when there are no mails.
        blankTips.gameObject.SetActive(dataList.Count < 1);
    }

    public void UpdateMailRedPoint()
    {
        // Recounts from the local data. This overwrites any count built up by InsertOneNewMail
        // increments.
        UnReadMailCount = mailDataList.FindAll(x => x.state == 0).Count;
    }

    public void UpdateMailItemsLocalAndNotSort()
    {
        // Walks the rows and uses the same index into mailDataList, so that list must be at least
        // as long as mailItemList.
        for (int i = 0; i < mailItemList.Count; i++)
        {
            mailItemList[i].mailData = mailDataList[i];
        }
        UpdateMailRedPoint();
    }
    private void FitContentSize(int num)
    {
        // Row objects are reused and only the difference is created or removed. For example, 5
        // rows and 2 mails gives -3, so three rows are removed from the front.
        int dValue = num - mailItemList.Count;

        if (dValue < 0)
        {
            dValue = -dValue;
            for (int i = 0; i < dValue; i++)
            {
                // Destroy is deferred to the end of the frame, but the row leaves mailItemList
                // right away, so indexes stay correct.
                Destroy(mailItemList[0].gameObject);
                mailItemList.RemoveAt(0);
            }
        }
        else
        {
            for (int i = 0; i < dValue; i++)
            {
                var item = GameObject.Instantiate(mailItemPrefab);
                item.transform.SetParent(content, false);
                item.transform.SetAsLastSibling();
                mailItemList.Add(item.GetComponent<MailItem>());
            }
        }
    }

    public override void open(int animationType)
    {
        base.open(animationType);
 
        UINetControl.MailGetAll();
    }

    public void InsertOneNewMail(MailData mailData)
    {
        // Putting the mail at index 0 in both lists and as the first sibling keeps rows and data
        // paired without sorting again.
        this.mailDataList.Insert(0, mailData);
        GameObject item = GameObject.Instantiate(mailItemPrefab);
        item.transform.SetParent(content, false);
        item.transform.SetAsFirstSibling();
        MailItem mailItem = item.GetComponent<MailItem>();
        mailItem.mailData = mailData;
        this.mailItemList.Insert(0, mailItem);

        // The new mail is counted as unread whatever its state.
        UnReadMailCount++;
    }

    #endregion
}
