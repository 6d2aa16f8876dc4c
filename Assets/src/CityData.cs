/*
 * Turns text lines into CityData dropdown options. Each entry is kept both in an ordered list,
 * whose order sets the dropdown indexes, and in a hashtable keyed by the first column.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 城市数据结构
/// </summary>
public class CityData:Dropdown.OptionData
{
    public string id;

	static Hashtable m_cityHash = new Hashtable();
	//所有城市集合
	static List<Dropdown.OptionData> m_allCityList = new List<Dropdown.OptionData>();

    /// <summary>
    /// 解析
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
	public static void parse(string content)
	{
		string[] lines = TxtParser.readLines(content);
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i];
			List<string> data = TxtParser.splitLine(line);
			if (data.Count > 0)
			{
				CityData cityData = new CityData();
				cityData.id = data[0];
				cityData.text = data[1];
				m_allCityList.Add(cityData);
				// A repeated id overwrites the earlier hashtable entry, but the list keeps both
				// entries, since parse only appends.
				m_cityHash[data[0]] = cityData;
			}
		}
	}

    /// <summary>
    /// 获取城市列表
    /// </summary>
    /// <returns></returns>
	public static List<Dropdown.OptionData> getCityDataList()
	{
		return m_allCityList;
	}

    /// <summary>
    /// 获取城市哈希表
    /// </summary>
    /// <returns></returns>
	public static Hashtable getCityDataHash()
	{
		return m_cityHash;
	}
}
