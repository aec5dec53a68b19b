/*
 * Runs a TCP client on a background thread that connects to the address in strIP and strPort,
 * reads encrypted replies in a loop and turns each one into unlock state. InitSocket parses the
 * address and starts the thread; the thread runs SocketConnet once, then SocketReceive decrypts
 * each reply with BytesUNLock and the strPW key before checking its text. Results go to this
 * object's fields and to static fields on Lab3D, which other code reads. SocketQuit stops the
 * thread and closes the socket when the application quits. Start may create an IP/port settings
 * panel and give it a reference to this GameObject.
 */
using System;
using System.Data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;
using UnityEngine.VR;
using UnityEngine.Video;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;


using UnityEngine.Networking;

public class TcpClientForXWAndroid_S : MonoBehaviour
{
    // client
    Socket clientSocket = null;

    IPAddress ip;
    IPEndPoint ipEnd;
    string recvStr;
    string sendStr;
    byte[] recvData = null;
    byte[] sendData = null;
    string strPW;
    int recvLen;
    Thread connectThread;

    public string strIP;
    public string strPort;
    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected;
    /// <summary>
    /// iState is 0 after SocketQuit, 1 once connected, 3 after a reply containing "C", and 4 after
    /// any other non-empty reply.
    /// </summary>
    public int iState;
    float fSource;

    public bool isModuleOpened;
    bool isCloseQJX;
    bool isLoadingMessage;

    // socket
    public void InitSocket()
    {
        // Later steps compare strDebug against this exact string, so it must stay identical in
        // SocketConnet and SocketReceive.
        Lab3D.strDebug = "网络未连接";

        fTimeInitSocket = Time.time;

        ip = IPAddress.Parse(strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));

        // Connecting and Receive both block, so they run on this thread rather than Unity's main
        // thread.
        connectThread = new Thread(new ThreadStart(SocketReceive));
        connectThread.Start();
    }

    /// <summary>
    /// Any previous socket is closed before a new one is created and connected.
    /// </summary>
    void SocketConnet()
    {
        if (clientSocket != null)
            clientSocket.Close();
        //定义套接字类型,必须在SocketConnet线程内，否则只有第一次连接能通，之后就across thread，不能通了
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        clientSocket.Connect(ipEnd);

        // The first reply is decoded without BytesUNLock and is otherwise unused; recvStr is
        // overwritten by the receive loop.
        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

        bSocketConnected = true;

        iState = 1;

        // The status only changes if it still holds the string set by InitSocket, so text written
        // elsewhere in the meantime is kept.
        if (Lab3D.strDebug == "网络未连接")
        {
            Lab3D.strDebug = "网络已通";
        }
    }

    //发送信息
    void SocketSend(string sendStr)
    {
        // Builds a frame of one zero byte followed by the UTF-8 bytes of the trimmed text, e.g.
        // "AB" becomes 00 41 42; no BytesLock is applied.
        sendStr = sendStr.Trim();
        sendData = new byte[1 + Encoding.UTF8.GetBytes(sendStr).Length];

        sendData[0] = 0;
        Buffer.BlockCopy(Encoding.UTF8.GetBytes(sendStr), 0, sendData, 1, Encoding.UTF8.GetBytes(sendStr).Length);

        clientSocket.Send(sendData);
    }

    //接收数据
    void SocketReceive()
    {
        SocketConnet();

        while (true)
        {
            //通过clientSocket接收数据
            recvData = new byte[1024];
            // A reply of length zero restarts the loop without changing any state.
            recvLen = clientSocket.Receive(recvData);

            if (recvLen == 0)
            {
                continue;
            }

            byte[] pwData = Encoding.UTF8.GetBytes(strPW);

            // Decrypts only the first recvLen bytes, in place; this is the inverse of BytesLock
            // with the same key.
            BytesUNLock(recvData, recvLen, pwData, pwData.Length); // 结果是字节数组

            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

            if (recvStr.Contains("C"))  // 开锁
            {
                iState = 3;

                Lab3D.isUnlocked = true;

                // Takes the text from one character past the start of the last separator
                // occurrence to the end; if there is no separator, LastIndexOf gives -1 and the
                // whole reply is used.
                string strCode = recvStr.Substring(recvStr.LastIndexOf("SEPARATOR") + 1, recvStr.Length - recvStr.LastIndexOf("SEPARATOR") - 1);

                float fCode = 0f;

                DateTime timeNow = DateTime.Now;
                // Takes two characters at index 8 of the formatted local time; the formatted text
                // must be at least 10 characters long, or Substring throws.
                string strTime = timeNow.ToString("TIME_FORMAT").Substring(8, 2);

                float fTime = 0f;

                if (float.TryParse(strTime, out fTime) && float.TryParse(strCode, out fCode))
                {
                    // The code is accepted if it is within 1e-5 of sin(fTime / 38 * fSource); e.g.
                    // with fTime 19 and fSource 2 the expected value is sin(1) ≈ 0.84147, so the
                    // sender must use the same time field.
                    if (Mathf.Abs(fCode - Mathf.Sin(fTime / 38f * fSource)) < 1e-05)
                    {
                        // Only a verified reply that also contains "G2:" opens the module; a
                        // verified reply without it closes the module like a failed check.
                        if (recvStr.Contains("G2:"))   // 打开分析
                        {
                            isModuleOpened = true;

                            Lab3D.isNetPassed = true;

                            Lab3D.strDebug = "";
                        }
                        else
                        {
                            isModuleOpened = false;

                            Lab3D.isUnlocked = false;

                            isCloseQJX = true;

                            Lab3D.strDebug = "网络未连接";
                        }
                    }
                    else
                    {
                        Lab3D.strDebug = "网络未连接";

                        isModuleOpened = false;

                        Lab3D.isUnlocked = false;

                        isCloseQJX = true;
                    }
                }
                else
                {
                    Lab3D.strDebug = "网络未连接";

                    isModuleOpened = false;

                    Lab3D.isUnlocked = false;

                    isCloseQJX = true;
                }
            }
            else   // 锁定
            {
                iState = 4;

                Lab3D.strDebug = "网络未连接";

                isModuleOpened = false;

                Lab3D.isUnlocked = false;

                isCloseQJX = true;
            }
        }
    }

    //关闭socket连接
    void SocketQuit()
    {
        //关闭线程
        if (connectThread != null)
        {
            // The receive thread is stopped before the socket is closed, and clientSocket is
            // nulled so SocketConnet would find nothing to close.
            connectThread.Interrupt();
            connectThread.Abort();
        }
        //最后关闭服务器
        if (clientSocket != null)
        {
            clientSocket.Close();
            clientSocket = null;
        }

        iState = 0;
    }

    void Awake()
    {
    }

    void Start()
    {
        // A non-empty Lab3D.strLoadingMessage skips all setup.
        if (Lab3D.strLoadingMessage != "")
        {
            return;
        }

        isLoadingMessage = false;

        GameObject goCanvas = GameObject.Find("Main Canvas");

        // The panel is created only if the canvas has no child with that name yet.
        if (Lab3D.GetChildGameObjectByName(goCanvas, "UIPanelIPPortSetting") == null)
        {
            GameObject go = Instantiate(Resources.Load("UIPanelIPPortSetting"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            go.transform.SetParent(goCanvas.transform);
            go.name = "UIPanelIPPortSetting";
            // Every axis is scaled by PanelFormScaleBase / PanelFormScale, e.g. 1 / 2 gives 0.5.
            go.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            RectTransform rect = go.GetComponent<RectTransform>();
            Rect rectTmp = goCanvas.GetComponent<RectTransform>().rect;
            rect.anchoredPosition = new Vector2(-rectTmp.width / 2, 0);

            go.GetComponent<_IP_Port_Setting_S>().gmeTcpClient = this.gameObject;

            Lab3D.GetChildGameObjectByName(go, "Text_ConnectInfo").GetComponent<Text>().text = "正在连接";

            Lab3D.isMouseCtrlButton = true;
        }
    }

    void Update()
    {
    }

    void OnApplicationQuit()
    {
        SocketQuit();
    }

    //byte xor
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // XORs byte i with _pw[i % _pwLen], then rotates each full group of three bytes left,
        // [a,b,c] to [b,c,a]; with _len 7, the groups start at 0 and 3, and byte 6 is only XORed.
        int i;
        int j = 0;
        int k;
        byte first_byte;

        for (i = 0; i < _len; ++i)
        {
            if (j >= _pwLen)
            {
                j = 0;
            }

            _data[i] ^= _pw[j++];
        }

        for (k = 0; k < _len - 2; k += 3)
        {
            first_byte = _data[k];

            _data[k] = _data[k + 1];
            _data[k + 1] = _data[k + 2];
            _data[k + 2] = first_byte;
        }
    }

    //byte unxor
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int i;
        int j = 0;
        int k;
        byte end_byte;

        // Undoes BytesLock in reverse order: each group [b,c,a] is rotated back to [a,b,c], and
        // then the same cycled XOR is applied.
        for (k = 0; k < _len - 2; k += 3)
        {
            end_byte = _data[k];

            _data[k] = _data[k + 2];
            _data[k + 2] = _data[k + 1];
            _data[k + 1] = end_byte;
        }

        for (i = 0; i < _len; ++i)
        {
            if (j >= _pwLen)
            {
                j = 0;
            }

            _data[i] ^= _pw[j++];
        }
    }
}
