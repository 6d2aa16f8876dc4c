/*
 * Queue of command ids and byte payloads, kept in two parallel lists. setData appends to both
 * lists, GetHeadCmd and GetHeadData read index 0, and Shift removes index 0 from both.
 */
using UnityEngine;
using System.Collections.Generic;

public class MsgData {
	private List<int> cmdList = new List<int>();
	private List<byte[]> dataList = new List<byte[]>();

	public MsgData()
	{

	}
	public void setData(int cmd, byte[] data)
	{
		cmdList.Add (cmd);
		dataList.Add (data);
	}

	/// <summary>
	/// Reading index 0 throws on an empty queue, so NetworkManager.Update checks Count before each
	/// read.
	/// </summary>
	public int GetHeadCmd()
	{
		return cmdList [0];
	}
	public byte[] GetHeadData()
	{
		return dataList [0];
	}

	public void Shift()
	{
		cmdList.RemoveAt (0);
		dataList.RemoveAt (0);
	}
	public int Count()
	{
		if (cmdList.Count != dataList.Count) {
			PanelFace.addDebugLog("消息数据不同步cmd = " + cmdList.Count + "data = " + dataList.Count, string.Empty);
			Debug.Log ("消息数据不同步cmd = " + cmdList.Count+"data = "+dataList.Count);
		}
		return cmdList.Count;
	}
	public void clear()
	{
		cmdList.Clear ();
		dataList.Clear ();
	}
}
