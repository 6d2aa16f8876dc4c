/*
 * Ranking entry of id, name and score; sorting orders entries by ascending score, and swapInfo
 * exchanges all three fields with another entry.
 */
using System;

public class RankData : IComparable<RankData> {
	public int id;
	public string name;
	public int score;

	public void swapInfo(RankData source) {
		int sid = source.id;
		string sname = source.name;
		int sscore = source.score;

		source.id = id;
		source.name = name;
		source.score = score;

		id = sid;
		name = sname;
		score = sscore;
	}

	public int CompareTo(RankData other) {
		return this.score - other.score;
	}
}
