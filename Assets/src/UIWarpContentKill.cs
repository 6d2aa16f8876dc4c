/*
 * Swaps the row component UIWarpContent uses for UIWarpContentItemKill, so its row reuse reads and
 * writes each row's index through that component.
 */
using UnityEngine;

/// <summary>
/// The kill rank's list: a UIWarpContent whose rows carry UIWarpContentItemKill.
/// </summary>
public class UIWarpContentKill : UIWarpContent {

	protected override void addItemScript(GameObject row) {
		// Rows are copies of the template, so this check keeps a row from getting a second
		// component if the template already has one.
		if (row.GetComponent<UIWarpContentItemKill>() == null) {
			row.AddComponent<UIWarpContentItemKill>();
		}
	}

	protected override int getRowIndex(GameObject row) {
		return row.GetComponent<UIWarpContentItemKill>().Index;
	}

	protected override void setRowIndex(GameObject row, int index) {
		UIWarpContentItemKill warpItem = row.GetComponent<UIWarpContentItemKill>();
		warpItem.WarpContent = this;
		warpItem.Index = index;
	}
}
