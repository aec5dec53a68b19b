/*
 * A Unity component that connects to a TCP server on a background thread, unscrambles each reply
 * with a password, and sets the unlock flags on Lab3D from it. InitSocket builds the endpoint from
 * strIP and strPort and starts SocketReceive, which connects and then loops on blocking reads. A
 * reply must contain a marker, and the number after its last separator must match a sine of the
 * current time. Results are shared through iState, bSocketConnected, isModuleOpened, isCloseQJX
 * and the Lab3D statics. OnDestroy and OnApplicationQuit both call SocketQuit.
 */
using System;
using System.Net;
using UnityEngine;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using vJiGl01UUJfXfNWas3;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TcpClient_S : MonoBehaviour
{
    private Socket clientSocket = null;// 负责服务器连接
    private IPAddress ip;
    private IPEndPoint ipEnd;

    private string recvStr = null;      //对方发送的消息字符串
    private string sendStr = null;      //要发送的消息字符串
    private byte[] recvData = new byte[1024];     //对方发送的消息缓存
    private byte[] sendData = null;     //要发送的消息缓存
    string strPW = null;
    int recvLen = 0;   // 套接字收到的数据长度，0表示失败
    Thread connectThread = null;  // 用于接收和发送消息的方法(线程)
    public string strIP;
    public string strPort;
    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected = false;
    /// <summary>
    /// Set to 0 after SocketQuit, 1 once connected, 3 when a reply holds the marker, and 4 when it
    /// does not.
    /// </summary>
    public int iState = 0;
    /// <summary>
    /// Multiplier inside the sine that SocketReceive compares the server's number against.
    /// </summary>
    private float fSource ;
    private bool isModuleOpened = false;
    private bool isCloseQJX = false;
    public delegate void Fun ();
    public event Fun evt_CreateDialog;

    /// <summary>
    /// 初始化socket
    /// </summary>
    public void InitSocket()
    {
        Lab3D.strDebug = DyyVDbaRvM1YfIq9il.KX0HrYNeb (4614);
        fTimeInitSocket = Time.realtimeSinceStartup;
        ip = IPAddress.Parse (strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));
        connectThread = new Thread(new ThreadStart(SocketReceive));  // 开启一个线程连接，必须的，否则主线程卡死
        connectThread.Start();
    }

    /// <summary>
    /// Replaces any earlier socket, then blocks on Connect and on one first Receive. That first
    /// message is decoded as-is, without BytesUNLock, and only then is the client marked connected.
    /// The debug text is cleared only if it still holds the text InitSocket set, so a later status
    /// message is not wiped.
    /// </summary>
    void SocketConnet()
    {
        if (clientSocket != null)
        {
            clientSocket.Close ();
        }
        clientSocket = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        clientSocket.Connect (ipEnd);
        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        bSocketConnected = true;
        iState = 1;
        if (Lab3D.strDebug == DyyVDbaRvM1YfIq9il.KX0HrYNeb(4614))
        {
            Lab3D.strDebug = "";
        }
    }

    /// <summary>
    /// Frames a message as a single zero byte plus the trimmed UTF-8 text, so "abc" is sent as 00
    /// 61 62 63. The text is not scrambled with BytesLock.
    /// </summary>
    void SocketSend(string sendStr)
    {
        sendStr = sendStr.Trim ();
        byte[] bTemp = Encoding.UTF8.GetBytes (sendStr);
        byte[] bTemp2 = new byte[bTemp.Length + 1];
        bTemp2 [0] = 0;
        System.Buffer.BlockCopy (bTemp, 0, bTemp2, 1, bTemp.Length);
        clientSocket.Send (bTemp2);
    }
    void SocketReceive()
    {
        SocketConnet();
        do
        {
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);
            // A zero-length read means the server closed the connection, so the loop reconnects
            // and waits for the next message.
            if (recvLen == 0)
            {
                SocketConnet();
                continue;
            }
            byte[] bPW = Encoding.UTF8.GetBytes (strPW);
            // Only the recvLen bytes actually received are unscrambled, in place, before decoding.
            BytesUNLock (recvData, recvLen, bPW, bPW.Length);
            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
            if (recvStr.Contains (DyyVDbaRvM1YfIq9il.KX0HrYNeb(4638)))
            {
                iState = 3;
                Lab3D.isUnlocked = true;
                // Takes the text after the last separator. For example, a reply ending in the
                // separator followed by 0.5 gives data "0.5".
                string data = recvStr.Substring(recvStr.LastIndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(4650)) + 1, recvStr.Length - recvStr.LastIndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(4650)) - 1);
                float fTemp1 = 0;
                // Two characters starting at index 7 of the formatted current time become fTemp.
                string temp = System.DateTime.Now.ToString(DyyVDbaRvM1YfIq9il.KX0HrYNeb(4656)).Substring (7, 2);
                float fTemp = 0;
                if (float.TryParse (temp, out fTemp) && float.TryParse (data, out fTemp1))
                {
                    // For example, fTemp 19 and fSource 2 give sin(1) ≈ 0.84147, and a reply
                    // within 0.00001 of that passes.
                    if (Mathf.Abs (fTemp1 - Mathf.Sin (fTemp / 38f * fSource)) < 0.00001)
                    {
                        isModuleOpened = true;
                        Lab3D.isNetPassed = true;
                    }
                    else if (fTemp1 == -10002f)
                    {
                        // A reply value of exactly -10002 gets its own status text but locks the
                        // same way as a mismatch.
                        Lab3D.strDebug = DyyVDbaRvM1YfIq9il.KX0HrYNeb(4662);
                        isModuleOpened = false;
                        Lab3D.isUnlocked = false;
                        isCloseQJX = true;
                    }
                    else
                    {
                        Lab3D.strDebug = DyyVDbaRvM1YfIq9il.KX0HrYNeb(4686);
                        isModuleOpened = false;
                        Lab3D.isUnlocked = false;
                        isCloseQJX = true;
                    }
                }
                else
                {
                    // Reached when either the time digits or the server's number fail to parse.
                    Lab3D.strDebug = DyyVDbaRvM1YfIq9il.KX0HrYNeb(4710);
                    isModuleOpened = false;
                    Lab3D.isUnlocked = false;
                    isCloseQJX = true;
                }
            }
            else
            {
                iState = 4;
                Lab3D.strDebug = DyyVDbaRvM1YfIq9il.KX0HrYNeb(4686);
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
            }
        } while (true);
    }

    /// <summary>
    /// Can run twice, from OnDestroy and OnApplicationQuit; the null check makes the second socket
    /// close a no-op.
    /// </summary>
    void SocketQuit()
    {
        if (connectThread != null)
        {
            connectThread.Interrupt();
            // (no Thread.Abort on .NET: closing the socket below ends the thread's Receive)
        }
        if (clientSocket != null)
        {
            clientSocket.Close();
            clientSocket = null;
        }
        iState = 0;
    }

    // Use this for initialization
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        SocketQuit();
    }
    void OnApplicationQuit()
    {
        SocketQuit();
    }
    /// <summary>
    /// XORs each byte with the password, cycling through it, then rotates each full group of three
    /// left, so [a,b,c] becomes [b,c,a]. With _len 7, the groups start at 0 and 3, and byte 6 is
    /// only XORed.
    /// </summary>
    public static void BytesLock (byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int n = 0;
        for (int i = 0; i < _len; i++)
        {            
            if (n >= _pwLen)
            {
                n = 0;
            }
            _data [i] ^= _pw [n++];
        }
        for (int i = 0; i < _len - 2;)
        {
            byte bTemp1 = _data [i];

            _data [i] = _data[i + 1];
            _data [i + 1] = _data [i + 2];
            _data [i + 2] = bTemp1;
            i = i + 3;
        }
    }


    /// <summary>
    /// Undoes BytesLock by running its steps in reverse order. It rotates each group of three
    /// right, so [b,c,a] becomes [a,b,c], and then applies the same cycling XOR.
    /// </summary>
    public static void BytesUNLock (byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        for (int i = 0; i < _len - 2;)
        {
            byte bTemp1 = _data [i];

            _data [i] = _data [i + 2];
            _data [i + 2] = _data [i + 1];
            _data [i + 1] = bTemp1;
            i = i + 3;
        }
        int n = 0;
        for (int i = 0; i < _len; i ++)
        {            
            if (n >= _pwLen)
            {
                n = 0;
            }
            _data [i] ^= _pw [n++];
        }
    }
}
