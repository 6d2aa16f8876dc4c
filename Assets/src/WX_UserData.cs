/// <summary>
/// Plain data holders for WX account replies: a token grant with expiry and error fields, an
/// error-only reply for a failed refresh, and a user profile.
/// </summary>
public class WXAccessData {
	public string access_token;
	public double expires_in;
	public string refresh_token;
	public string openid;
	public string scope;
	public int errcode;
	public string errmsg;
}

public class WXRefreshTokenErrorData {
	public int errcode;
	public string errmsg;
}

public class WXUserData {
	public string openid;
	public string nickname;
	public string sex;
	public string province;
	public string city;
	public string country;
	public string headimgurl;
	public string privilege;
	public string unionid;
}
