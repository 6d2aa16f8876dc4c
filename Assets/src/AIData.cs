/*
 * Builds a static list of AI behaviour profiles from a text table and picks one at random by
 * weight. parse must run first: it fills the list and gives each row a slice [chanceMin,
 * chanceMax) of its group's running total of chance. RandomGroup then sets the active groupID, and
 * getRandomAI returns the row of that group whose slice holds a random draw.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class AIData
{
	public int id;
	public string description;
	public float chance;
	public float foodAddRate;
	public float interval;
	public float attackChance;
	public float runawayChance;
	public float attackBiggerChange;//概率躲避怕打的
	public float disDodgeBullet;//躲避子弹的距离
	public float runawayAngle;
	public float chanceSpeedUp;
	public float durationSpeedUpMin;
	public float durationSpeedUpMax;
	public int[] skins;
	public float chanceEat;
	public float speedUpEatChance;
	public float speedUpEatDurationMin;
	public float speedUpEatDurationMax;
	public int groupID;
	public int[] priority;

	/// <summary>
	/// Start and end of this row's slice in its group's running total; only parse sets them.
	/// </summary>
	private float chanceMin;
	private float chanceMax;

	/// <summary>
	/// Group that getRandomAI draws from; stays 1 until RandomGroup picks another.
	/// </summary>
	private static int groupUsing = 1;
	private static List<AIData> s_allDatas = new List<AIData>();

	public static void RandomGroup()
	{
		// Reading isFirstPlay writes the first-play key, so only the very first run returns true
		// here; later runs take the group of a random row, so groups with more rows come up more
		// often. Needs at least one parsed row.
		if (LocalData.isFirstPlay) {
			groupUsing = 1;
		} else {
			groupUsing = s_allDatas[Random.Range(0, s_allDatas.Count)].groupID;
		}	
	}

	public static AIData getRandomAI()
	{
		// Example: rows with chance 0.3 and 0.7 own [0,0.3) and [0.3,1); a draw of 0.5 returns the
		// second. A draw of exactly 1.0, or one past a group whose chances sum below 1, matches no
		// row.
		float random = UnityEngine.Random.Range(0f, 1f);
		foreach (AIData data in s_allDatas)
		{
			if (data.groupID == groupUsing && random >= data.chanceMin && random < data.chanceMax) {
			  return data;
			}
		}
		// Fallback is the first parsed row, whatever its group.
		return s_allDatas [0];
	}

	public static void parse(string content)
	{
		string[] lines = TxtParser.readLines(content);
		// Row 0 is skipped as the header; rows are appended, so a second call adds to the rows
		// already loaded.
		for (int i = 1; i < lines.Length; i++)
		{
			List<string> values = TxtParser.splitLine(lines[i]);
			if (values != null && values.Count > 0)
			{
				AIData data = new AIData();
				data.id = int.Parse(values[0]);
				data.description = values[1];
				data.chance = float.Parse(values[2], CultureInfo.InvariantCulture);
				data.foodAddRate = float.Parse(values[3], CultureInfo.InvariantCulture);
				data.interval = float.Parse(values[4], CultureInfo.InvariantCulture);
				data.attackChance = float.Parse(values[5], CultureInfo.InvariantCulture);
				data.runawayChance = float.Parse(values[6], CultureInfo.InvariantCulture);
				data.attackBiggerChange = float.Parse(values[7], CultureInfo.InvariantCulture);
				data.disDodgeBullet = float.Parse(values[8], CultureInfo.InvariantCulture);
				data.runawayAngle = float.Parse(values[9], CultureInfo.InvariantCulture);
				data.chanceSpeedUp = float.Parse(values[10], CultureInfo.InvariantCulture);
				data.durationSpeedUpMin = float.Parse(values[11], CultureInfo.InvariantCulture);
				data.durationSpeedUpMax = float.Parse(values[12], CultureInfo.InvariantCulture);
				List<string> strSkins = TxtParser.readArray(values[13]);
				data.skins = new int[strSkins.Count];
				for (int j = 0; j < strSkins.Count; j++)
				{
					data.skins[j] = int.Parse(strSkins[j]);
				}
				data.chanceEat = float.Parse(values[14], CultureInfo.InvariantCulture);
				data.speedUpEatChance = float.Parse(values[15], CultureInfo.InvariantCulture);
				// Column 16 needs at least two entries: minimum, then maximum.
				List<string> strSpeedUpEatDur = TxtParser.readArray(values[16]);
				data.speedUpEatDurationMin = float.Parse(strSpeedUpEatDur[0], CultureInfo.InvariantCulture);
				data.speedUpEatDurationMax = float.Parse(strSpeedUpEatDur[1], CultureInfo.InvariantCulture);
				data.groupID = int.Parse(values[17]);
				List<string> strPriority = TxtParser.readArray(values[18]);
				data.priority = new int[strPriority.Count];
				for (int j = 0; j < strPriority.Count; j++)
				{
					data.priority[j] = int.Parse(strPriority[j]);
				}

				s_allDatas.Add(data);
			}
		}

		// Running total per group, so rows of one group get back-to-back slices in file order,
		// e.g. chances 0.2 and 0.5 give [0,0.2) and [0.2,0.7).
		Dictionary<int, float> dic = new Dictionary<int, float>();
		foreach (AIData data in s_allDatas) {
			float minTmp = 0f;
			if (dic.ContainsKey(data.groupID)) {
				minTmp = dic[data.groupID];
			} else {
				dic.Add(data.groupID, 0f);
			}
			data.chanceMin = minTmp;
			data.chanceMax = minTmp + data.chance;
			dic[data.groupID] += data.chance;
		}
	}
}
