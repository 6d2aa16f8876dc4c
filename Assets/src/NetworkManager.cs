/*
 * Unity singleton that owns the socket client, maps command ids to handler delegates and queues
 * received messages for the main loop. AddEvent appends to the queue under a lock. Each Update
 * logs per-second receive counts, dispatches queued messages to their handlers, then checks the
 * connection. When the connection is found lost, every queued message is cleared before
 * reconnecting.
 */
using UnityEngine;
using System.Collections.Generic;
public class NetworkManager : MonoBehaviour {

	public delegate void msgCallFunc(byte[] msg);
	public const float CHECK_RECONNECT_INTERVAL = 10f;    // 检查重连的时间间隔，每隔10s
	public static NetworkManager Instance;

	SocketClient 				   m_socketClient;
	private Dictionary<int, msgCallFunc> m_msgDic = new Dictionary<int, msgCallFunc>();
    private float m_checkReconnectInterval;
	private bool m_appFirstStart = true;
	private MsgData cmdList = new MsgData();

	void Awake()
	{
		// Instance is set first because UINetControl.initRegesters, called below, reads Instance
		// to register its handlers.
		Instance = this;
		DontDestroyOnLoad (gameObject);
		m_socketClient = new SocketClient ();
		GameNetControl.initRegesters ();
		UINetControl.initRegesters ();
		FightNetControl.initRegesters ();
	}

	public void registerEvent(int _cmdType, msgCallFunc _callback)
	{
		if (m_msgDic.ContainsKey (_cmdType)) {
			Debug.LogError("注册消息重复");
		}
		// A duplicate id is logged but still replaced, so the last registration wins.
		m_msgDic [_cmdType] = _callback;
	}

	public void AddEvent(int _cmdType, byte[] msg)
	{
		// Update's dispatch and clear take the same lock, so each change keeps the two lists of
		// MsgData in step.
		lock (cmdList) {
			cmdList.setData (_cmdType, msg);
		}
	}

	float startTime = 0;
	public void Update()
	{
		// for debug:打印每个消息 
		startTime += Time.deltaTime;
		if (startTime > 1f) {
			startTime = 0f;
			int count = 0;
            PanelFace.addDebugLog("每秒收到的总消息数：", count + "");
			List<short> keys = new List<short>(m_socketClient.receivedMsgCount.Keys);
			foreach (short id in keys)
            {

				if (m_socketClient.receivedMsgCount.ContainsKey (id)) {
					int msgcount = m_socketClient.receivedMsgCount [id];
					count += msgcount;
					if (msgcount != 0) {
						PanelFace.addDebugLog("每秒收到的消息数："+ id + ":", msgcount + "");
						// Counts are reset after logging, so each log line covers about one
						// second.
						m_socketClient.receivedMsgCount [id] = 0;
					} else {
                        PanelFace.addDebugLog("每秒收到的消息数：" + id + ":", null);
                    }
				}
			}
			PanelFace.addDebugLog ("每秒收到的总消息数：", count + "");
			count = 0;
		}

		while (cmdList.Count () > 0) {
			lock (cmdList) {
				int cmdType = cmdList.GetHeadCmd ();
				if (m_msgDic.ContainsKey (cmdType) == false) {
					PanelFace.addDebugLog ("无此消息号：", cmdType + "");
					Debug.Log ("无此消息号：" + cmdType);
					cmdList.Shift ();
					// This return ends the whole Update. Later queued messages wait for the next
					// frame, and the reconnect check is skipped for this frame.
					return;
				} 
				if (cmdList.GetHeadData () == null) {
					PanelFace.addDebugLog ("消息内容为空 消息号：", cmdType + "");
					Debug.Log ("消息内容为空 消息号：" + cmdType);
					cmdList.Shift ();
					return;
				}
				try {
					m_msgDic [cmdType].Invoke (cmdList.GetHeadData ());
				} catch (System.Exception e) {
					PanelFace.addDebugLog ("消息处理异常 消息号：", cmdType + "" + e.Message);
					Debug.LogError ("消息处理异常 消息号：" + cmdType + "" + e.Message);
				} finally {
					// Shifting in finally removes the message even when its handler throws, so a
					// message that fails is not retried.
					cmdList.Shift ();
				}
			}
		}
		handleNetReconnect();
	}
	/// <summary>
	/// 建立连接
	/// </summary>
	public void connet()
	{
		m_socketClient.OnRegister();
		m_socketClient.SendConnect ();
	}

    /// <summary>
    /// 往服务器发送数据
    /// </summary>
    /// <param name="cmdType">命令类型</param>
    /// <param name="msg">数据以字节数组写入</param>
    public void sendData(short cmdType,byte[] msg)
	{ 
		 m_socketClient.SendMessage(cmdType, msg);
	}

    /// <summary>
    /// 处理断线
    /// </summary>
    private void handleNetReconnect()
    {
        // The interval starts at 0, so the first Update already checks the connection. After that,
        // checks come about every 10 seconds.
        m_checkReconnectInterval -= Time.deltaTime;
        if (m_checkReconnectInterval < 0)
        {
            m_checkReconnectInterval = CHECK_RECONNECT_INTERVAL;
            if (!m_socketClient.Connected)
            {
				clear();
                m_socketClient.reconnect();
            }
        }
    }

	public void clear()
	{
		lock (cmdList) {
			cmdList.clear ();
		}
	}

	void OnApplicationPause(bool pause)
	{
		// The first call is ignored. Only later calls with pause false, meaning a resume, trigger
		// the status check.
		if (m_appFirstStart)
		{
			m_appFirstStart = false;
			return;
		}

		if (!pause)
		{
			// 启动后立即检查
			if (!m_socketClient.checkConnectStatus())
			{
				clear();
				m_socketClient.reconnect();
			}
		}

	}
}
