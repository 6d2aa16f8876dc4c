using UnityEngine;
using Xunit;

// Job 1 and the start screen: from the loading scene to a running solo match.
public class StartTests
{
	[Fact]
	public void LoadsLogsInAndStartsASoloMatch()
	{
		Session.ToStartScreen(true);
		string start = Session.Show("Canvas/PanelStart(Clone)");
		Assert.Contains(GameData.PLAYER_NAME, start);
		Assert.Contains("v1.0.0", Session.Show("Canvas/PanelStart(Clone)/Versions"));
		Assert.NotEqual("", Session.Show("Canvas/PanelAnnouncementBoard(Clone)"));

		// Clicking start and then waiting lets the face panel exist before it is read.
		Session.Do("click Canvas/PanelStart(Clone)/ButtonBg/ButtonStart");
		Session.Do("wait 2");
		string face = Session.Show("Canvas/PanelFace(Clone)");
		// The prefix accepts any time from 04:50 to 04:59, so the check tolerates a few seconds of
		// drift.
		Assert.Contains("04:5", Session.Show("Canvas/PanelFace(Clone)/TextTime"));
		// The match is expected to hold exactly 25 rank entries.
		Assert.Equal(25, GameManager.Instance.mapManager.m_rank.Count);
		Assert.Contains("Text_Name_9", face);
	}
}
