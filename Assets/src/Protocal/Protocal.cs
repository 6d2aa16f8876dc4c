/*
 * Declares the JsonUtility shapes for the announcement response, which carries a notice, a
 * "host:port" socket URL and update information.
 */
namespace Protocal{

	public class Send{
	}

	[System.Serializable]
	public class LoginData{
		public AnnounceData gonggao;
		public string url;
		public string version;
		public string apkUrl;
		public string updateMessage;
	}

	[System.Serializable]
	public class AnnounceData{
		public string title;
		public string contents;
	}

	[System.Serializable]
	public class MoneyInfo{
		public int money;
	}
}
