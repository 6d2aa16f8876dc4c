using System.Collections.Generic;
/// <summary>
/// 坦克头部数据结构
/// </summary>
public class HeadData
{
    //编号
    public int id;
    //图片
    public string image;


	//所有头像集合
	static List<HeadData> m_allHeadList = new List<HeadData>();
    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
	public static void parse(string content)
	{
		string[] lines = TxtParser.readLines(content);
		//跳过第一行
		for (int i = 1; i < lines.Length; i++)
		{
			string line = lines[i];
			List<string> data = TxtParser.splitLine(line);
			if (data.Count > 0)
			{
				HeadData headData = new HeadData();
				headData.id =int.Parse( data[0]);
				headData.image = data[1];
				
				m_allHeadList.Add(headData);
			}
		}
	}

    /// <summary>
    /// 获取头像列表
    /// </summary>
    /// <returns></returns>
	public static List<HeadData> getHeadDataList()
	{
		return m_allHeadList;
	}

	
}
