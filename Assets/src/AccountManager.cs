/*
 * Records the result of a login in GameData and local storage, then refreshes any open account
 * panels. getAccountInfoSuccess runs once account info arrives: it stores the account type and
 * name, saves the last login type for guest, QQ and WX accounts, and ends with
 * updateViewWhenLoginStateChange. logout returns QQ and WX sessions to a guest session by
 * resetting stored state and asking HttpManager for a guest login. It passes TG logouts to
 * ExternalInterface. QQVerifySuccess and WXAccessRefreshSuccess persist tokens, and the WX path
 * then requests user info.
 */
using UnityEngine;

public class AccountManager
{
    public AccountManager()
    {

    }

	/// <summary>
	/// Only the guest, QQ and WX branches save LAST_LOGIN_ACCOUNT_TYPE. A TG login stores only the
	/// name, and any other type stores nothing beyond GameData.accountType. The view refresh at the
	/// end runs in every case.
	/// </summary>
	public static void getAccountInfoSuccess(int accountType, string _name, string url)
    {
        GameData.accountType = accountType;
        //账号类型 1里面写游客名，3里面写QQ名，2里面写微信名
        if (accountType == AppConst.ACCOUNT_TYPE_GUEST) {
            LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, accountType);
            GameData.guestName = _name;
        } else if (accountType == AppConst.ACCOUNT_TYPE_QQ) {
            LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, accountType);
            GameData.qqName = _name;
            GameData.qqFigureUrl = url;//url 填空字符串 留作头像功能
        } else if (accountType == AppConst.ACCOUNT_TYPE_WX) {
            LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, accountType);
            GameData.wxName = _name; 
            GameData.wxFigureUrl = url;
        } else if (accountType == AppConst.ACCOUNT_TYPE_TG)
        {
            GameData.tgName = _name;
        }
        updateViewWhenLoginStateChange();
    }

    //退出 只有游客和QQ能退出 该流程仅供参考
    public static void logout()
    {
        // Guest sessions are left untouched. A TG session is ended by ExternalInterface.TGLogout
        // without changing stored keys or GameData.accountType here.
        if (GameData.accountType == AppConst.ACCOUNT_TYPE_GUEST) //游客
        {
            //什么都不做
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_QQ) //QQ
        {
            // The stored login type is switched to guest and the saved QQ credentials are removed
            // before the guest login request goes out.
            LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, AppConst.ACCOUNT_TYPE_GUEST);

            //账号信息清空
            LocalData.deleteKey(LocalData.QQ_ACCESS_TOKEN);
            LocalData.deleteKey(LocalData.QQ_EXP_DATE_TIME);
            LocalData.deleteKey(LocalData.QQ_OPEN_ID);
            GameData.accountType = AppConst.ACCOUNT_TYPE_GUEST;
            HttpManager.Instance.loginGuest();
        }
        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_WX) //微信登出
        {
            // Unlike the QQ branch, this leaves the stored WX token keys in LocalData; only the
            // login type and GameData.accountType change.
            LocalData.setInt(LocalData.LAST_LOGIN_ACCOUNT_TYPE, AppConst.ACCOUNT_TYPE_GUEST);

            //账号信息清空
            GameData.accountType = AppConst.ACCOUNT_TYPE_GUEST;
            HttpManager.Instance.loginGuest();
        }

        else if (GameData.accountType == AppConst.ACCOUNT_TYPE_TG)
        {
            ExternalInterface.TGLogout();
        }
        
    }

    //QQ验证成功
    public static void QQVerifySuccess(string openID, string accessToken, string expDateTime) {
        LocalData.setString(LocalData.QQ_OPEN_ID, openID);
        LocalData.setString(LocalData.QQ_ACCESS_TOKEN, accessToken);
        LocalData.setString(LocalData.QQ_EXP_DATE_TIME, expDateTime);
        // PlayerPrefs.Save flushes pending preference writes to disk immediately instead of at
        // application quit.
        PlayerPrefs.Save();
    }

    //刷新成功
    public static void WXAccessRefreshSuccess(WXAccessData accessData) {
        GameData.wxAccessToken = accessData.access_token;
        GameData.wxRefreshToken = accessData.refresh_token;
        // Expiry times are absolute seconds since 1970, e.g. a current time of 1,000,000 plus
        // expires_in 7200 gives 1,007,200.
        GameData.wxExpDateTime = TimeUtil.nowTimeFrom1970InSeconds() + accessData.expires_in;
        // The refresh-token expiry is fixed locally at 29 days ahead: 60*60*24*29 = 2,505,600
        // seconds.
        GameData.wxRefreshExpDateTime = TimeUtil.nowTimeFrom1970InSeconds() + 60 * 60 * 24 * 29;
        GameData.wxOpenid = accessData.openid;

        LocalData.setString(LocalData.WX_ACCESS_TOKEN, GameData.wxAccessToken);
        LocalData.setString(LocalData.WX_REFRESH_TOKEN, GameData.wxRefreshToken);
        LocalData.setString(LocalData.WX_EXP_DATE_TIME, GameData.wxExpDateTime.ToString());
        LocalData.setString(LocalData.WX_REFRESH_EXP_TIME, GameData.wxRefreshExpDateTime.ToString());

        // Runs only after the new tokens are in both GameData and LocalData.
        HttpManager.Instance.wxGetUserInfo();
    }


    /// <summary>
    /// Refreshes only the panels that exist and are active. Nothing happens while
    /// GameManager.Instance is null.
    /// </summary>
    private static void updateViewWhenLoginStateChange()
    {

        if (GameManager.Instance != null)
        {
            PanelStart panelStart = GameManager.Instance.uiManager.getPanel<PanelStart>(GameManager.Instance.uiManager.PanelStart);
            if (panelStart != null && panelStart.isActiveAndEnabled)
            {
                panelStart.UpdateAccountInfo();
            }

            PanelLogin panelLogin = GameManager.Instance.uiManager.getPanel<PanelLogin>(GameManager.Instance.uiManager.PanelAccount);
            if (panelLogin != null && panelLogin.isActiveAndEnabled) {
                panelLogin.updateHeadImage();
            }

            PanelSetting panelSetting = GameManager.Instance.uiManager.getPanel<PanelSetting>(GameManager.Instance.uiManager.PanelSetting);
            if (panelSetting != null && panelSetting.isActiveAndEnabled)
            {
                panelSetting.UpdateAccountInfo();
            }
        }
        
    }
}
