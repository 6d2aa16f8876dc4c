/*
 * Sends UI requests (rank, shop, skins, sharing, nickname, profile, sign-in, mail, head icon) and
 * handles the server's replies. Each request method fills a protobuf message, serializes it with
 * PBMessageSerializer into a MemoryStream and passes the bytes to NetworkManager.sendData under a
 * command id. initRegesters maps the reply ids to handlers, which NetworkManager.Update calls with
 * the queued payload. Each handler deserializes its payload, stores values in GameData and
 * refreshes the matching panel found through uiManager, in most cases only while that panel is
 * active. initRegesters needs NetworkManager.Instance to be set already.
 */
using com.belrario.tank.protobuf;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Linq;

/// <summary>
/// UI界面的消息处理
/// 
/// </summary>
public class UINetControl
{
    const short RANK_INFO = 1001;                    //排行榜协议
    const short SHOP_INFO = 1002;                    //商店协议
    const short SKIN_CHANGE = 1003;                  //更换皮肤
    const short SKIN_BUY = 1004;                     //购买皮肤
    const short SHARE_INFO = 1006;                   //分享
    const short CHANGE_NAME_INFO = 1008;             //修改昵称
    const short SEX_CITY_INFO = 1010;                //修改性别和城市
    const short SIGN_INFO = 1026;                    //签到
    const short SIGN_COIN = 1007;                    //签到金币刷新
    const short MAIL_DELETEREAD = 1027;              //一键删除已读
    const short MAIL_COLLECTALL = 1028;              //一键收取
    const short MAIL_GETALL = 1030;                  //获取邮件列表
    /// <summary>
    /// This has the same value, 1027, as MAIL_DELETEREAD, so both names refer to one command id.
    /// </summary>
    const short MAIL_ALL = 1027;                     //全部数据
    /// <summary>
    /// This has the same value, 1028, as MAIL_COLLECTALL, so both names refer to one command id.
    /// </summary>
    const short MAIL_RECIEVENEW = 1028;              //收到新邮件
    const short MAIL_READONE = 1029;                 //阅读过一封邮件
    const short CHANGE_HEAD = 1031;                  //设定图标(服务器推送的成功设置图标)

    /// <summary>
    /// Registers 13 handlers. Because ids 1027 and 1028 each have two names, each of those ids is
    /// registered once.
    /// </summary>
    public static void initRegesters()
    {
        NetworkManager.Instance.registerEvent(RANK_INFO, new NetworkManager.msgCallFunc(OnRequestRank));
        NetworkManager.Instance.registerEvent(SHOP_INFO, new NetworkManager.msgCallFunc(OnRequestShop));
        NetworkManager.Instance.registerEvent(SKIN_CHANGE, new NetworkManager.msgCallFunc(OnRequestChangeSkin));
        NetworkManager.Instance.registerEvent(SKIN_BUY, new NetworkManager.msgCallFunc(OnRequestBuy));
        NetworkManager.Instance.registerEvent(SHARE_INFO, new NetworkManager.msgCallFunc(OnRequestShareInfo));
        NetworkManager.Instance.registerEvent(CHANGE_NAME_INFO, new NetworkManager.msgCallFunc(OnRequestChangeNameInfo));
        NetworkManager.Instance.registerEvent(SEX_CITY_INFO, new NetworkManager.msgCallFunc(OnRequestChangeSexCity));
        NetworkManager.Instance.registerEvent(SIGN_INFO, new NetworkManager.msgCallFunc(OnRequestSign));
        NetworkManager.Instance.registerEvent(SIGN_COIN, new NetworkManager.msgCallFunc(OnRequestSignCoin));
        // Replies to the delete-read request arrive on 1027 and are decoded as a full mail list,
        // so the list shown after deleting comes from the server.
        NetworkManager.Instance.registerEvent(MAIL_DELETEREAD, new NetworkManager.msgCallFunc(OnRefreshMailList));
        NetworkManager.Instance.registerEvent(MAIL_READONE, new NetworkManager.msgCallFunc(OnRequestReadOneMail));
        // Id 1028 is used both to send the one-key collect request and to receive replies, and
        // those replies are decoded as a single new mail.
        NetworkManager.Instance.registerEvent(MAIL_COLLECTALL, new NetworkManager.msgCallFunc(OnRecieveNewMail));
        NetworkManager.Instance.registerEvent(CHANGE_HEAD, new NetworkManager.msgCallFunc(OnChangeHead));
    }

    /// <summary>
    /// 请求，发送协议
    /// </summary>
    public static void requestRank()
    {
        // The request carries only the session id from GameData.
        CViewRankProto _requestRank = new CViewRankProto();
        _requestRank.sid = GameData.sessionID;
        using (var _ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(_ms, _requestRank);//把数据写进去  
            // The bytes are handed to sendData inside the using block. Every other request method
            // in this class follows the same serialize-then-send pattern.
            NetworkManager.Instance.sendData(RANK_INFO, _ms.ToArray());
        }
        return;

    }
    private static void OnRequestRank(byte[] msg)
    {
        SViewRankProto _getRank = new SViewRankProto();
        // The stream wraps the whole received array. NetworkManager.Update drops null payloads
        // before calling a handler, so msg is never null here.
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            // The as cast yields null if the deserializer returns another type, and the null check
            // below skips the update in that case.
            _getRank = m_pb.Deserialize(_ms, null, typeof(SViewRankProto)) as SViewRankProto;
        }

        if (_getRank != null)
        {
            PanelRank _panelrank = GameManager.Instance.uiManager.getPanel<PanelRank>(GameManager.Instance.uiManager.PanelRank);
            // The rank panel is updated only while it is active and enabled. A reply that arrives
            // while the panel is hidden is read and then dropped.
            if (_panelrank != null && _panelrank.isActiveAndEnabled)
            {
                _panelrank.updateRank(_getRank.wRank.ToArray(), _getRank.hRank.ToArray(), _getRank);
            }
        }
    }

    /// <summary>
    /// 请求，发送协议
    /// </summary>
    public static void requestShopInfo()
    {
        // The shop request is built from CViewRankProto with only the session id set, and goes out
        // under SHOP_INFO.
        CViewRankProto _requestShop = new CViewRankProto();
        _requestShop.sid = GameData.sessionID;
        using (var _ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(_ms, _requestShop);//把数据写进去  
            NetworkManager.Instance.sendData(SHOP_INFO, _ms.ToArray());
        }
        return;

    }
    private static void OnRequestShop(byte[] msg)
    {
        SSkinViewProto _getSkinView = new SSkinViewProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            _getSkinView = m_pb.Deserialize(_ms, null, typeof(SSkinViewProto)) as SSkinViewProto;
        }

        // money is stored before the panel check, so GameData keeps the new balance even when the
        // skin panel is closed. A null decode result throws here, and NetworkManager.Update
        // catches it, logs it and shifts the message off.
        GameData.money = _getSkinView.money;
        PanelSkin _panelSkin = GameManager.Instance.uiManager.getPanel<PanelSkin>(GameManager.Instance.uiManager.PanelSkin);
        if (_panelSkin != null && _panelSkin.isActiveAndEnabled)
        {
            // Gold and the skin list are refreshed only on an active skin panel.
            _panelSkin.updateGold(_getSkinView.money);
            _panelSkin.updateSkin(_getSkinView.skinList.ToArray());
        }
    }

    /// <summary>
    /// 改变皮肤
    /// </summary>
    /// <param name="id"></param>
    public static void requestChangeSkin(int id)
    {
        CSkinCHProto _requestChange = new CSkinCHProto();
        _requestChange.sid = GameData.sessionID;
        _requestChange.skinId = id;
        using (var _ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(_ms, _requestChange);//把数据写进去  
            NetworkManager.Instance.sendData(SKIN_CHANGE, _ms.ToArray());
        }
        return;
    }
    private static void OnRequestChangeSkin(byte[] msg)
    {
        SSkinViewProto _getSkinView = new SSkinViewProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            _getSkinView = m_pb.Deserialize(_ms, null, typeof(SSkinViewProto)) as SSkinViewProto;
        }
        // The stored balance is updated first, so the updateGold call below reads the value from
        // this reply.
        GameData.money = _getSkinView.money;
        PanelSkin _panelSkin = GameManager.Instance.uiManager.getPanel<PanelSkin>(GameManager.Instance.uiManager.PanelSkin);
        if (_panelSkin != null && _panelSkin.isActiveAndEnabled)
        {
            // The skin panel receives the full skin list from the reply and works out the new
            // state from it.
            _panelSkin.updateChangeSucceed(_getSkinView.skinList.ToArray());
            _panelSkin.updateGold(GameData.money);
        }
        // The success prompt appears whether or not the skin panel is open.
        PromptControl.instance.Show("出场皮肤设置成功");
    }

    /// <summary>
    /// 请求，发送协议
    /// </summary>
    public static void buy(int id)
    {
        // The purchase request carries the session id and the chosen skin id.
        CSkinBuyProto _requestShop = new CSkinBuyProto();
        _requestShop.sid = GameData.sessionID;
        _requestShop.skinId = id;
        using (var _ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(_ms, _requestShop);//把数据写进去  
            NetworkManager.Instance.sendData(SKIN_BUY, _ms.ToArray());
        }
        return;
    }

    private static void OnRequestBuy(byte[] msg)
    {
        SSkinViewProto _getSkinView = new SSkinViewProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            _getSkinView = m_pb.Deserialize(_ms, null, typeof(SSkinViewProto)) as SSkinViewProto;
        }
        // As with a skin change, the balance is stored first and then pushed to the panel, if the
        // panel is active.
        GameData.money = _getSkinView.money;
        PanelSkin _panelSkin = GameManager.Instance.uiManager.getPanel<PanelSkin>(GameManager.Instance.uiManager.PanelSkin);
        if (_panelSkin != null && _panelSkin.isActiveAndEnabled)
        {
            _panelSkin.UpdateBuySucceed(_getSkinView.skinList.ToArray());
            _panelSkin.updateGold(GameData.money);
        }
        // The purchase prompt appears whether or not the skin panel is open.
        PromptControl.instance.Show("购买皮肤成功");
    }

    /// <summary>
    /// 请求，发送协议
    /// </summary>
    public static void requestShareInfo()
    {
        // The share request carries only the session id.
        CShareInfoProto _request = new CShareInfoProto();
        _request.sid = GameData.sessionID;
        using (var _ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(_ms, _request);//把数据写进去  
            NetworkManager.Instance.sendData(SHARE_INFO, _ms.ToArray());
        }
        return;

    }
    private static void OnRequestShareInfo(byte[] msg)
    {
        SShareInfoProto _shareinfo = new SShareInfoProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            _shareinfo = m_pb.Deserialize(_ms, null, typeof(SShareInfoProto)) as SShareInfoProto;
        }

        if (_shareinfo != null)
        {
            // The share id and url are stored before the panel check, so they are kept even when
            // the share panel is not showing.
            GameData.ShareId = _shareinfo.shareId;
            GameData.ShareUrl = _shareinfo.shareUrl;

            PanelShare _pshare = GameManager.Instance.uiManager.getPanel<PanelShare>(GameManager.Instance.uiManager.PanelShare);
            // The panel is tested with UnityEngine.Object's implicit bool conversion, which is
            // false both for null and for destroyed objects.
            if (_pshare && _pshare.isActiveAndEnabled)
            {
                _pshare.UpdateInfo(_shareinfo);
            }
        }
    }

    /// <summary>
    /// 请求，发送协议
    /// </summary>
    public static void requestChangeNameInfo(string nickname)
    {
        CChNameProto _request = new CChNameProto();
        _request.sid = GameData.sessionID;
        // The new nickname is sent as entered. The reply's chState reports whether the server
        // accepted it.
        _request.userName = nickname;
        using (var _ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(_ms, _request);//把数据写进去  
            NetworkManager.Instance.sendData(CHANGE_NAME_INFO, _ms.ToArray());
        }
        return;

    }
    private static void OnRequestChangeNameInfo(byte[] msg)
    {
        SChNameProto _getInfo = new SChNameProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            _getInfo = m_pb.Deserialize(_ms, null, typeof(SChNameProto)) as SChNameProto;
        }

        if (_getInfo != null)
        {
            // nickName is overwritten with the reply's uName for every chState, before the state
            // is examined.
            GameData.nickName = _getInfo.uName;
            PanelAccountInfo _pAccount = GameManager.Instance.uiManager.getPanel<PanelAccountInfo>(GameManager.Instance.uiManager.PanelAccountInfo);
            if (_pAccount && _pAccount.isActiveAndEnabled)
            {
                _pAccount.UpdateName();
            }
            // chState 1 refreshes the start panel and shows a success prompt, 2 shows the
            // remaining wait, 3 shows the sensitive-word prompt, and any other value shows
            // nothing.
            if (_getInfo.chState == 1)
            {
                PanelStart _pStart = GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart);
                if (_pStart != null && _pStart.isActiveAndEnabled)
                {
                    _pStart.updatePlayerName();
                }
                PromptControl.instance.Show("修改用户名成功");
            }
            else if (_getInfo.chState == 2)
            {
                string _timeStr = string.Empty;
                // chTime is divided and then cast to int, turning milliseconds into whole
                // seconds. For example, 7,200,000 becomes 7200 s, which is 2 hours.
                int _secondsLeft = (int)(_getInfo.chTime / 1000);
                int _hoursLeft = _secondsLeft / 3600;
                // Any wait of one hour or less, zero included, is shown as 01小时.
                if (_secondsLeft <= 3600)
                {
                    _timeStr = "01小时";
                }
                else if (_hoursLeft <= 24)
                {
                    // Waits from just over one hour up to 24 whole hours are shown as whole hours,
                    // truncated and padded to two digits. For example, 5,400 s gives 1 hour, shown
                    // as 01小时, and 36,000 s gives 10小时.
                    _timeStr = (_hoursLeft > 9 ? string.Empty : "0") + _hoursLeft + "小时";
                }
                else if (_hoursLeft > 24)
                {
                    // Waits over 24 hours are split into days and the remaining hours. For
                    // example, 100 hours gives 4 days and 4 hours, shown as 4天04小时.
                    _timeStr = (_hoursLeft / 24) + "天" + (_hoursLeft % 24 > 9 ? string.Empty : "0") + _hoursLeft % 24 + "小时";
                }
                PromptControl.instance.Show("还差" + _timeStr);
            }
            else if (_getInfo.chState == 3)
            {
                PromptControl.instance.Show("昵称包含敏感字");
            }
        }
    }

    /// <summary>
    /// 请求，发送协议
    /// </summary>
    public static void requestChangeSexCity(string sex, string city)
    {
        // The profile request carries the session id with sex and location as plain strings.
        CModifyInfoProto _request = new CModifyInfoProto();
        _request.sid = GameData.sessionID;
        _request.sex = sex;
        _request.location = city;
        using (var _ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(_ms, _request);//把数据写进去  
            NetworkManager.Instance.sendData(SEX_CITY_INFO, _ms.ToArray());
        }
        return;

    }
    private static void OnRequestChangeSexCity(byte[] msg)
    {
        SModifyInfoProto _getInfo = new SModifyInfoProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            _getInfo = m_pb.Deserialize(_ms, null, typeof(SModifyInfoProto)) as SModifyInfoProto;
        }

        if (_getInfo != null)
        {
            // Both values are stored before the panel check, so GameData reflects the reply even
            // when the already-logged-in panel is hidden.
            GameData.userSex = _getInfo.sex;
            GameData.userCity = _getInfo.location;
            PanelAlreadyLogin _panelAlreadyLogin = GameManager.Instance.uiManager.getPanel<PanelAlreadyLogin>(GameManager.Instance.uiManager.PanelAlreadyLogin);
            if (_panelAlreadyLogin != null && _panelAlreadyLogin.isActiveAndEnabled)
            {
                _panelAlreadyLogin.UpdateAccountInfo();
            }
        }
    }


    /// <summary>
    /// 请求签到数据
    /// </summary>
    public static void SignIn()
    {
        // Unlike the requests above, no session id is set. The message is sent exactly as
        // constructed.
        CSignInDataProto _request = new CSignInDataProto();
        using (MemoryStream _ms = new MemoryStream())
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _pb.Serialize(_ms, _request);
            NetworkManager.Instance.sendData(SIGN_INFO, _ms.ToArray());
        }
    }
    private static void OnRequestSign(byte[] msg)
    {
        SSignInDataProto _getInfo = null;
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _getInfo = _pb.Deserialize(_ms, null, typeof(SSignInDataProto)) as SSignInDataProto;
        }

        if (_getInfo != null)
        {
            // The reply goes straight to PanelSign.instance, which must be set when it arrives. A
            // null instance throws, and NetworkManager.Update logs the error and drops the
            // message.
            PanelSign.instance.OnSignBack(_getInfo.signInData);
        }
    }
    /// <summary>
    /// 一键删除已读
    /// </summary>
    public static void MailDeleteRead()
    {
        // Only the command id tells the server what to do, since the message is sent empty. The
        // reply on 1027 is handled by OnRefreshMailList.
        COneKeyRemoveHadReadMailProto _request = new COneKeyRemoveHadReadMailProto();
        using (MemoryStream _ms = new MemoryStream())
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _pb.Serialize(_ms, _request);
            NetworkManager.Instance.sendData(MAIL_DELETEREAD, _ms.ToArray());
        }
    }

    /// <summary>
    /// 一键收取
    /// </summary>
    public static void MailFastCollect()
    {
        // This message is also sent empty. The reply on 1028 is handled by OnRecieveNewMail.
        COneKeyGetAllMailRewardProto _request = new COneKeyGetAllMailRewardProto();
        using (MemoryStream _ms = new MemoryStream())
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _pb.Serialize(_ms, _request);
            NetworkManager.Instance.sendData(MAIL_COLLECTALL, _ms.ToArray());
        }
    }

    /// <summary>
    /// 获取邮件列表
    /// </summary>
    public static void MailGetAll()
    {
        // This request is sent empty under MAIL_GETALL.
        CRefreshAllMailProto _request = new CRefreshAllMailProto();
        using (MemoryStream _ms = new MemoryStream())
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _pb.Serialize(_ms, _request);
            NetworkManager.Instance.sendData(MAIL_GETALL, _ms.ToArray());
        }
    }
    /// <summary>
    /// 处理刷新邮件
    /// </summary>
    /// <param name="msg"></param>
    public static void OnRefreshMailList(byte[] msg)
    {
        SRefreshAllMailProto _getInfo = null;
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _getInfo = _pb.Deserialize(_ms, null, typeof(SRefreshAllMailProto)) as SRefreshAllMailProto;
        }

        if (_getInfo != null)
        {
            List<MailDataMsgProto> _datas = _getInfo.mailData;
            List<MailData> _vals = new List<MailData>();
            // Each entry is converted in order, so _vals keeps the server's order.
            foreach (var a in _datas)
            {
                MailData _mailData = TranslateMailProto(a);
                _vals.Add(_mailData);
            }

            PanelMail _panelMail = GameManager.Instance.uiManager.getPanel<PanelMail>(GameManager.Instance.uiManager.PanelMail);
            // If the mail panel exists, active or not, it gets the full list. Otherwise only the
            // unread count, and with it the start panel's red dot, is updated.
            if (_panelMail != null)
            {
                _panelMail.UpdateMailItems(_vals);
            }
            else
            {
                PanelStart _panelStart = GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart);
                if (_panelStart != null)
                {
                    // State 0 counts as unread. For example, mails with states 0, 1 and 0 set the
                    // count to 2.
                    PanelMail.UnReadMailCount = _vals.FindAll(x=>x.state==0).Count;
                }
            }
        }
    }

    /// <summary>
    /// Copies the proto fields one to one and derives hasFuJian, which is true when gold is
    /// positive or rewards is a non-empty string. For example, gold 0 with empty rewards gives
    /// false, and gold 50 gives true.
    /// </summary>
    static MailData TranslateMailProto(MailDataMsgProto proto)
    {
        return new MailData()
        {
            id = proto.id,
            gold = proto.gold,
            rewards = proto.rewards,
            title = proto.title,
            content = proto.content,
            sendTime = proto.sendTime,
            state = proto.state,
            hasFuJian = proto.gold > 0 || !string.IsNullOrEmpty(proto.rewards),
        };
    }

    /// <summary>
    /// 阅读过一封邮件
    /// </summary>
    /// <param name="id"></param>
    public static void MailReadOne(int id)
    {
        CReadOneMailProto _request = new CReadOneMailProto();
        // Only the mail id is sent, with no session id.
        _request.id = id;
        using (MemoryStream _ms = new MemoryStream())
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _pb.Serialize(_ms, _request);
            NetworkManager.Instance.sendData(MAIL_READONE, _ms.ToArray());
        }
    }
    public static void OnRequestReadOneMail(byte[] msg)
    {
        SReadOneMailProto _getInfo = new SReadOneMailProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _getInfo = _pb.Deserialize(_ms, null, typeof(SReadOneMailProto)) as SReadOneMailProto;
        }

        if (_getInfo != null)
        {
            MailData _mail = TranslateMailProto(_getInfo.mailData);
            // The content panel is used with no null or active check, so it must exist when the
            // reply arrives. If it does not, NetworkManager.Update catches and logs the exception.
            GameManager.Instance.uiManager.getPanel<PanelMailContent>(GameManager.Instance.uiManager.PanelMailContent).UpdateMailState();
        }
    }
    public static void OnRecieveNewMail(byte[] msg)
    {
        SSendNewMailProto _getInfo = new SSendNewMailProto();
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _getInfo = _pb.Deserialize(_ms, null, typeof(SSendNewMailProto)) as SSendNewMailProto;
        }

        if (_getInfo != null)
        {
            PanelMail _panelMail = GameManager.Instance.uiManager.getPanel<PanelMail>(GameManager.Instance.uiManager.PanelMail);
            // When the mail panel is open, the converted mail is inserted into it.
            if (_panelMail != null && _panelMail.isActiveAndEnabled)
            {
                MailData _mail = TranslateMailProto(_getInfo.mailData);
               _panelMail.InsertOneNewMail(_mail);
            }
            else
            {
                // Otherwise only the static unread counter grows by one, and the mail itself is
                // not kept here.
                PanelMail.UnReadMailCount++;
            }
        }
    }

    /// <summary>
    /// 根据服务器返回的签到钻石数，刷新金币
    /// </summary>
    /// <param name="msg"></param>
    private static void OnRequestSignCoin(byte[] msg)
    {
        SRefreshGoldInfoProto _getInfo = null;
        using (MemoryStream _ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer _pb = new PBMessageSerializer();
            _getInfo = _pb.Deserialize(_ms, null, typeof(SRefreshGoldInfoProto)) as SRefreshGoldInfoProto;
        }

        if (_getInfo != null)
        {
            // The gold value is stored as money and then broadcast as a MONEY_INFO event, so
            // listeners refresh themselves rather than this handler looking up panels.
            GameData.money = _getInfo.gold;
            GlobalEventDispatcher.dispatchEvent(EventNames.MONEY_INFO, MoneyInfoEvent.create(new Protocal.MoneyInfo { money = _getInfo.gold }));
        }
    }

    /// <summary>
    /// 请求，发送协议
    /// </summary>
    public static void requestChangeHead(string url)
    {
        CChangeHeadURLProto m_requestChange = new CChangeHeadURLProto();
        // Only the url is sent, with no session id.
        m_requestChange.url = url;
        using (var ms = new MemoryStream())
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            m_pb.Serialize(ms, m_requestChange);//把数据写进去  
            NetworkManager.Instance.sendData(CHANGE_HEAD, ms.ToArray());
        }

    }
    private static void OnChangeHead(byte[] msg)
    {
        SChangeHeadURLProto _sChange = new SChangeHeadURLProto();
        using (MemoryStream ms = new MemoryStream(msg, 0, msg.Length))
        {
            PBMessageSerializer m_pb = new PBMessageSerializer();//实例化序列化  
            _sChange = m_pb.Deserialize(ms, null, typeof(SChangeHeadURLProto)) as SChangeHeadURLProto;
        }
        // The new url is applied only when result is true. A false result or a failed decode
        // leaves GameData.headUrl and the start panel unchanged.
        if (_sChange != null && _sChange.result)
        {
            GameData.headUrl = _sChange.url;
            PanelStart panelStart = GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart);
            if (panelStart != null && panelStart.isActiveAndEnabled)
            {
                // The image for the url is looked up through SystemHeadControl.instance and is
                // shown only on an active start panel.
                panelStart.updateHead(SystemHeadControl.instance.getHeadImageByUrl(_sChange.url));
            }
        }
    }
}
