using System;

[Serializable]
public class QQUserData
{
	/*
		ret: 返回码, 0 为正常，否则为错误代码
		msg: 如果 ret<0，会有相应的错误信息提示，返回数据全部用UTF-8编码。
		nickname: 用户在QQ空间的昵称。
		figureurl_qq_1: 50x50 的 qq 空间头像
		figureurl_qq_2: 100x100 的 qq 空间头像
	*/
	public int ret;
	public string msg;
	public string nickname;
	public string figureurl_qq_1;
	public string figureurl_qq_2;
}
