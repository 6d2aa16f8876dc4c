/*
 * Parses the skin table text into a static list of SkinData, one per non-empty line after the
 * first, with columns id, name, price and image name; each state starts at -1 and is changed later
 * by PanelSkin.
 */
using System.Collections.Generic;

public class SkinData
{
	public int id;
	public string name;
	public int gold;
	public string skin;
	public int state = -1;   //0已拥有  1使用中  -1不可使用
	private static List<SkinData> m_allSkinList=new List<SkinData>();

	/// <summary>
	/// 解析txt文件方法
	/// </summary>
	public static void parse(string content)
	{
		string[] arr= TxtParser.readLines(content);
		for (int i = 1; i < arr.Length; i++)
		{
			string line = arr[i];
			List<string> result = TxtParser.splitLine(line);
			if (result.Count > 0)
			{
				SkinData m_data = new SkinData ();
				m_data.id = int.Parse (result [0]);
				m_data.name = result [1];
				m_data.gold = int.Parse (result [2]);
				m_data.skin = result [3];
				m_allSkinList.Add (m_data);
			}
		}
	}


	public static List<SkinData> getSkinDataList()
	{
		return m_allSkinList;
	}

}
