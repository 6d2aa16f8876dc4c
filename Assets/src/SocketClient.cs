/*
 * TCP client that exchanges length-prefixed messages and posts each received one to NetworkManager
 * as an event. OnRegister must run first to create the receive buffer. SendConnect or reconnect
 * then starts an asynchronous connect, and OnConnect begins a read loop. Each OnRead hands the
 * bytes to OnReceive, which cuts out complete frames for OnReceivedMessage. A frame is a
 * big-endian 16-bit length covering a 2-byte command code plus body, followed by that code and
 * body. Each read carries its client as state, so after Close or a reconnect a stale read can tell
 * that its link was replaced.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;

public class SocketClient
{
    /// <summary>
    /// 缓冲区的大小
    /// </summary>
    private const int MAX_READ = 8192;

    /// <summary>
    /// m_reconnectTimes is only ever increased, so this caps all reconnect calls over the client's
    /// life, not consecutive failures.
    /// </summary>
    private const int MAX_RECONNECT_TIMES = 9999;

    /// <summary>
    /// Keyed by command code and incremented for every frame OnReceivedMessage handles;
    /// sendMsgCount is incremented in SendMessage before the frame is written.
    /// </summary>
    public Dictionary<short, int> receivedMsgCount = new Dictionary<short, int>();
    public Dictionary<short, int> sendMsgCount = new Dictionary<short, int>();

    //连接状态
    public bool Connected { get; private set; }

    /// <summary>
    /// 监听套接字使用的属性
    /// </summary>
    private byte[] byteBuffer = new byte[MAX_READ];                     //缓冲区数据

    private TcpClient client;                                           //套接字
    private NetworkStream outStream;                                    //流
    /// <summary>
    /// After each OnReceive this holds only a trailing partial frame, starting at position 0, which
    /// the next read completes.
    /// </summary>
    private MemoryStream memStream;                                     //内存流
    private BinaryReader reader;                                        //reader

    private String m_host;
    private int m_port;

    /// <summary>
    /// Also tells OnConnect whether the connection is a reconnect.
    /// </summary>
    private int m_reconnectTimes;

    /// <summary>
    /// Must run before any connect, because OnReceive and reconnect both use memStream and reader.
    /// </summary>
    public void OnRegister()
    {
        memStream = new MemoryStream();
        reader = new BinaryReader(memStream);
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void OnRemove()
    {
        Close();
        reader.Close();
        memStream.Close();
    }

    /// <summary>
    /// 连接服务器
    /// </summary>
    void ConnectServer(String host, int port)
    {
        m_host = host;
        m_port = port;

        client = null;

        client = new TcpClient();
        // The 1000 ms timeouts apply to blocking send and receive calls. NoDelay turns off Nagle
        // batching, so small frames go out at once.
        client.SendTimeout = 1000;
        client.ReceiveTimeout = 1000;
        client.NoDelay = true;

        try
        {
            // Returns at once; OnConnect runs when the attempt finishes. A connect that fails
            // there makes GetStream throw, and the error is logged inside OnConnect.
            client.BeginConnect(host, port, new AsyncCallback(OnConnect), null);
        }
        catch(Exception)
        {
            PanelFace.addDebugLog("网络异常连接不上socket", "");
        }
    }



    public void reconnect()
    {
        if (m_host != null)
        {
            // The post-increment compares the old count, so calls 1 through 9999 try again and
            // later calls only log.
            if (m_reconnectTimes++ < MAX_RECONNECT_TIMES)
            {
                PanelFace.addDebugLog("开始重连：" + m_host + ":" + m_port, "");
                // Closing first replaces the old client, so its pending read sees a different
                // client and skips OnDisconnected.
                Close();
                // A partial frame from the old link is dropped.
                memStream.SetLength(0);
                ConnectServer(m_host, m_port);
            }
            else
            {
                PanelFace.addDebugLog("连接失败：重连次数过多" + m_reconnectTimes, "");
            }
        }
    }
    public bool checkConnectStatus()
    {
        bool b = false;
        if (client != null && client.Connected)
        {
            try
            {
                // A zero-byte write probes the socket without sending data. Success, or a socket
                // error with code 10035, counts as connected; any other socket, IO or disposed
                // error counts as not connected.
                byte[] bufferToSend = new byte[1];
                client.GetStream().Write(bufferToSend, 0, 0);
                b = true;
            }
            catch (SocketException se)
            {
                if (se.ErrorCode == 10035)
                {
                    b = true;
                }
                else
                {
                    b = false;
                }
            }
            catch (IOException)
            {
                b = false;
            }
            catch (ObjectDisposedException)
            {
                b = false;
            }
        }
        return b;
    }

    private void OnConnect(IAsyncResult asr)
    {
        try
        {
            outStream = client.GetStream();
            // Passing the client as async state lets OnRead compare it with the current field
            // after a reconnect.
            client.GetStream().BeginRead(byteBuffer, 0, MAX_READ, new AsyncCallback(OnRead), client);
            // Posts a Connect event with a one-byte placeholder body.
            NetworkManager.Instance.AddEvent(GameNetControl.Connect, new byte[1]);
            Connected = true;
            Debug.Log("socket连接成功");

            // Only a connect that follows at least one reconnect call logs in again; the first
            // connect does not.
            if (m_reconnectTimes > 0)
            {
                Debug.Log("socket重新连接成功");
                GameNetControl.loginServer();
            }
        }
        catch (Exception e)
        {
            PanelFace.addDebugLog("连接socket错误" + e, "");
        }
    }

    /// <summary>
    /// 写数据
    /// </summary>
    void WriteMessage(short cmdType,byte[] message)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ms.Position = 0;
            BinaryWriter writer = new BinaryWriter(ms);
            //发送的数据的长度
            short length = (short)(message.Length + 2);
            writer.Write(SocketUtils.getShort(length));
            //写命令
            writer.Write(SocketUtils.getShort(cmdType));
            writer.Write(message);
            writer.Flush();
            // When there is no connected client the frame is dropped and Connected is cleared; the
            // caller is not told.
            if (client != null && client.Connected)
            {
                byte[] payload = ms.ToArray();
                outStream.BeginWrite(payload, 0, payload.Length, new AsyncCallback(OnWrite), null);
            } 
            else
            {
                Connected = false;
                Debug.LogError("client.connected----->>false");
            }
        }
    }

    /// <summary>
    /// 读取消息
    /// </summary>
    void OnRead(IAsyncResult asr)
    {
        int bytesRead = 0;
        try
        {
            // Locks the client's stream, which the re-arm below also locks.
            lock (client.GetStream())
            {         //读取字节流到缓冲区
                bytesRead = client.GetStream().EndRead(asr);
            }
            // A zero-byte read means the peer closed its side.
            if (bytesRead < 1)
            {                //包尺寸有问题，断线处理
                OnDisconnected(DisType.Disconnect, "bytesRead < 1");
                return;
            }
            OnReceive(byteBuffer, bytesRead);   //分析数据包内容，抛给逻辑层
            lock (client.GetStream())
            {         //分析完，再次监听服务器发过来的新消息
                Array.Clear(byteBuffer, 0, byteBuffer.Length);   //清空数组
                // Re-arms the loop only after OnReceive has consumed the buffer, because the next
                // read overwrites byteBuffer.
                client.GetStream().BeginRead(byteBuffer, 0, MAX_READ, new AsyncCallback(OnRead), client);
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a framing error thrown from OnReceive, ends the connection
            // with code 102; a read of a client already replaced by a reconnect ends nothing.
            if (asr.AsyncState == client) OnDisconnected(DisType.Exception, ex.Message);
        }
    }

    void OnDisconnected(DisType dis, string msg)
    {
        Close();   //关掉客户端链接
        // DisType.Exception maps to GameNetControl.Exception; every other type maps to
        // GameNetControl.Disconnect.
        int protoCode = dis == DisType.Exception ? GameNetControl.Exception : GameNetControl.Disconnect;
        Debug.LogError("Connection was closed:>" + msg + " Distype:>" + dis);
        NetworkManager.Instance.AddEvent(protoCode, new byte[1]);
    }

    /// <summary>
    /// 打印字节
    /// </summary>
    void PrintBytes()
    {
        // Dumps all MAX_READ bytes of the buffer as two hex digits each, not just the bytes of the
        // last read.
        string returnStr = string.Empty;
        for (int i = 0; i < byteBuffer.Length; i++)
        {
            returnStr += byteBuffer[i].ToString("X2");
        }
        Debug.LogError(returnStr);
    }

    /// <summary>
    /// 向链接写入数据流
    /// </summary>
    void OnWrite(IAsyncResult r)
    {
        try
        {
            // Write errors are only logged; Connected and the client are left as they are.
            outStream.EndWrite(r);
        }
        catch (Exception ex)
        {
            Debug.LogError("OnWrite--->>>" + ex.Message);
        }
    }
    
    /// <summary>
    /// 接收到消息
    /// </summary>
    void OnReceive(byte[] bytes, int length)
    {
        // Appends the new bytes after any partial frame left from the previous read.
        memStream.Seek(0, SeekOrigin.End);
        memStream.Write(bytes, 0, length);
        //Reset to beginning
        memStream.Seek(0, SeekOrigin.Begin);
        // A frame needs its 2-byte length plus at least a 2-byte code. If exactly 2 bytes remain,
        // they wait for more data.
        while (RemainingBytes() > 2) {
            // The length is read big-endian: bytes 00 0C give 12.
            short messageLen = IPAddress.NetworkToHostOrder(reader.ReadInt16());
            //消息长度至少包含2字节的命令号
            if (messageLen < 2)
            {
                memStream.SetLength(0);
                throw new IOException("invalid message length: " + messageLen);
            }
            //如果这条消息没有接收完全 则暂时不解析
            if (RemainingBytes() >= messageLen)
            {
                // Copies the frame into its own stream, so OnReceivedMessage reads from position 0
                // and cannot run past the frame.
                MemoryStream ms = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(ms);
                writer.Write(reader.ReadBytes(messageLen));
                ms.Seek(0, SeekOrigin.Begin);
                OnReceivedMessage(ms);
            }
            else
            {
                //Back up the position two bytes
                memStream.Position = memStream.Position - 2;
                break;
            }
        }
        //Keep any leftover bytes
        byte[] leftover = reader.ReadBytes((int)RemainingBytes());
        memStream.SetLength(0);     //Clear
        memStream.Write(leftover, 0, leftover.Length);
    }

    /// <summary>
    /// 剩余的字节
    /// </summary>
    private long RemainingBytes()
    {
        return memStream.Length - memStream.Position;
    }

    /// <summary>
    /// 接收到消息
    /// </summary>
    void OnReceivedMessage(MemoryStream ms)
    {
        BinaryReader r = new BinaryReader(ms);
        // The first two bytes of a frame are the big-endian command code; the rest is the body,
        // which may be empty.
        short protoCode = IPAddress.NetworkToHostOrder(r.ReadInt16());
        byte[] message = r.ReadBytes((int)(ms.Length - ms.Position));
        if (!receivedMsgCount.ContainsKey(protoCode))
        {
            receivedMsgCount.Add(protoCode, 0);
        }
        receivedMsgCount[protoCode]++;
        if (message == null)
        {
            PanelFace.addDebugLog("消息内容为null id是：", protoCode.ToString());
            return;
        }
        NetworkManager.Instance.AddEvent(protoCode, message);
    }

    /// <summary>
    /// 关闭连接
    /// </summary>
    public void Close()
    {
        if (client != null)
        {
            // Close resets the flag even when there was no client, so Connected is false
            // afterwards in every case. A client still connecting is closed too. The field is
            // cleared first, so the read that the close ends finds its link already replaced.
            TcpClient closing = client;
            client = null;
            closing.Close();
        }
        Connected = false;
    }

    /// <summary>
    /// 发送连接请求
    /// </summary>
    public void SendConnect()
    {
        // Connects to the AppConst address and port; reconnect later reuses the host and port
        // stored by ConnectServer.
        ConnectServer(AppConst.SocketAddress, AppConst.SocketPort);
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    public void SendMessage(short cmdType,byte[] bytes)
    {
        if (!sendMsgCount.ContainsKey(cmdType))
        {
            sendMsgCount.Add(cmdType, 0);
        }
        // Counting happens before the write, so a frame dropped for lack of a connection is still
        // counted.
        sendMsgCount[cmdType]++;
        WriteMessage(cmdType,bytes);
    }
}
