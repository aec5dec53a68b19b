/*
 * Connects to a TCP server on a background thread, exchanges a short handshake and turns server
 * replies into a pending message or a timed application exit. InitSocket stamps a start time and
 * launches SocketReceive, which connects, keeps the server's first reply in recvStr and raises
 * bSocketConnected and iState. Update, on the main thread, polls those shared fields against
 * deadlines measured from fTimeInitSocket, sends one device and user info packet and closes the
 * socket on timeouts. The receive loop hands quit requests to Update through isQuit and fQuitTime.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System.Text;
using System.Threading;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

public class SellaViaHomeServer_S : MonoBehaviour
{
    private string       strIP   = "";
    private string       strPort = "";
    private Socket       clientSocket;
    private IPAddress    ip;
    private IPEndPoint   ipEnd;
    private string       recvStr;
    private string       sendStr;
    /// <summary>
    /// Each Receive fills at most these 1024 bytes, so a longer server message arrives over several
    /// loop passes and each part is parsed as its own string.
    /// </summary>
    private byte[]       recvData = new byte[1024];
    private byte[]       sendData = new byte[1024];
    private int          recvLen;
    private Thread       connectThread;
    public  float        fTimeInitSocket   = 0.0f;  //Socket launch time
    public  float        fTimeSocketConneted = 0.0f;  //Socket connect time
    public  bool         bSocketConnected  = false;
    public  int          iState  = 0;  //0-Socket exit, 1-Socket connected, 2-Socket info sent
    private string       strTitle   = "";
    private string       strMessage = "";
    private bool         isShowMessage  = false;
    private bool         isQuit         = false;
    private float        fQuitTime      = 0.0f;
    private bool         isDestroyDog   = false;

    // For read/write encryption information function
    // Login dog program.
    [DllImport("SmartX1App", EntryPoint = "SmartX1PageLogin")]
    public static extern int SmartX1PageLogin(int keyHandle, int pageNo, byte[] password, int length);
    // Get property information by pageNo about dog program.
    [DllImport("SmartX1App", EntryPoint = "SmartX1PageGetProperty")]
    public static extern int SmartX1PageGetProperty(int keyHandle, int pageNo, int propId, int[] propValue);
    // Read data from a dog program.
    [DllImport("SmartX1App", EntryPoint = "SmartX1ReadPage")]
    public static extern int SmartX1ReadPage(int keyHandle, int pageNo, int startAddr, ref int length, byte[] pBuffer);
    // Write data into a dog program.
    [DllImport("SmartX1App", EntryPoint = "SmartX1WritePage")]
    public static extern int SmartX1WritePage(int keyHandle, int pageNo, int startAddr, int length, byte[] pBuffer);
    // Logout dog program.
    [DllImport("SmartX1App", EntryPoint = "SmartX1PageLogout")]
    public static extern int SmartX1PageLogout(int keyHandle, int pageNo);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void InitSocket()
    {
        // This timestamp is the baseline for every deadline in Update: 5 s to connect, 1 s before
        // the handshake and 9 s before the socket is closed.
        fTimeInitSocket = Time.realtimeSinceStartup;
        // IPAddress.Parse and int.Parse throw on the empty defaults, so strIP and strPort must
        // hold a valid address and port before this runs.
        ip = IPAddress.Parse (strIP);
        ipEnd = new IPEndPoint (ip, int.Parse (strPort));
        connectThread = new Thread(new ThreadStart(SocketReceive));
        connectThread.Start ();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SocketConnet()
    {
        // Dropping the previous socket lets this method serve both the first connect and the
        // reconnect after the server closes the link.
        if(clientSocket != null)
            clientSocket.Close();
        clientSocket = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        clientSocket.Connect (ipEnd);
        // Blocks until the server's greeting arrives; Update later compares this text with
        // "$PJ_LINK_Res$" to decide whether to send the info packet.
        recvLen = clientSocket.Receive (recvData);
        recvStr = Encoding.UTF8.GetString (recvData, 0, recvLen);
        bSocketConnected = true;
        iState = 1;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SocketSend(string sendStr)
    {
        // Framing is one zero byte followed by the trimmed UTF-8 text, e.g. " ab " becomes the
        // three bytes 00 61 62. Update builds its packet the same way.
        byte[] data = Encoding.UTF8.GetBytes (sendStr.Trim());
        byte[] newdata = new byte[data.Length + 1];
        newdata [0] = 0;
        Buffer.BlockCopy (data, 0, newdata, 1, data.Length);
        clientSocket.Send (newdata);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SocketReceive()
    {
        SocketConnet ();
        while (true) {
            // A new buffer each pass keeps bytes from an earlier, longer reply out of the next
            // one.
            recvData = new byte[1024];
            recvLen = clientSocket.Receive (recvData);
            // A zero-length read means the peer closed the connection, so the loop reconnects
            // instead of parsing.
            if (recvLen == 0) {
                SocketConnet ();
                continue;
            }
            recvStr = Encoding.UTF8.GetString (recvData, 0, recvLen);
            if (recvStr.StartsWith ("$USER_INFO_Res$")) {
                isShowMessage = true;
                // The payload is the text between the first and last '|', e.g.
                // "$USER_INFO_Res$|abc|" yields "abc".
                string strPMName = recvStr.Substring(recvStr.IndexOf("|")+1,recvStr.LastIndexOf("|")-recvStr.IndexOf("|")-1);
                strTitle = "Login";
                strMessage = strPMName;
            } else if (recvStr.StartsWith ("$PJ_Version_Date_Res$")) {
                DateTimeFormatInfo dtFormat = new DateTimeFormatInfo();
                dtFormat.ShortDatePattern = "yyyy-MM-dd";
                DateTime localDate = Convert.ToDateTime(Lab3D.strVersionDate, dtFormat);
                // The last 11 characters are read with the yyyy-MM-dd pattern, and the message is
                // raised only when that date is later than Lab3D.strVersionDate.
                if (Convert.ToDateTime(recvStr.Substring(recvStr.Length - 11, 11), dtFormat) > localDate) {
                    isShowMessage = true;
                    string strVersionMsg = recvStr.Substring(recvStr.IndexOf("|")+1,recvStr.LastIndexOf("|")-recvStr.IndexOf("|")-1);
                    strTitle = "Login";
                    strMessage = strVersionMsg;
                }
            }
            // These checks are separate ifs, not else-ifs. "$QUIT_SOCKET_Res$" does not match the
            // "$QUIT_SOCKET$" prefix below, because '_' follows "SOCKET" rather than '$'.
            if (recvStr.StartsWith ("$QUIT_SOCKET_Res$")) {
                string strQuitMsg = recvStr.Substring(recvStr.IndexOf("|")+1,recvStr.LastIndexOf("|")-recvStr.IndexOf("|")-1);
                strTitle = "Login Failed!";
                strMessage = strQuitMsg;
                // An empty payload still triggers the quit but shows no message.
                if (strQuitMsg != "") {
                    isShowMessage = true;
                }
                // Setting the time here starts Update's 3 s countdown from receipt of this reply.
                fQuitTime = Time.time;
                isQuit = true;
            }
            if (recvStr.StartsWith ("$QUIT_SOCKET$")) {
                string strDogMsg = recvStr.Substring(recvStr.IndexOf("|")+1,recvStr.LastIndexOf("|")-recvStr.IndexOf("|")-1);
                strTitle = "Login Failed!";
                strMessage = strDogMsg;
                if (strDogMsg != "") {
                    isShowMessage = true;
                }
                isDestroyDog = true;
                // Zero tells Update to start the 3 s countdown on its next frame.
                fQuitTime = 0f;
                isQuit = true;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SocketQuit()
    {
        // Stops the receive thread first, then releases the socket, and resets iState to 0 so
        // Update's handshake branches stop matching.
        if (connectThread != null) {
            connectThread.Interrupt ();
            connectThread.Abort ();
        }
        if (clientSocket != null) {
            clientSocket.Close ();
            clientSocket = null;
        }
        iState = 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
    }

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start ()
    {
        Debug.Log (("退?????ֱ?????????׳?????r??趢???Ͷ???ԭ?񨢵ζ?XM"));
    }

    // Swaps the first and third byte of every three-byte group,
    // then XORs every byte with the key bytes in turn.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void TextBytes(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // The bound _len - 2 swaps only complete groups. With _len 5, bytes 0 and 2 swap, while
        // bytes 3 and 4 keep their places.
        for (int i = 0; i < _len - 2; i+= 3) {
            byte a = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = a;
        }
        for (int i = 0, j = 0; i < _len; i++) {
            // The key index wraps around. With _pwLen 3 and _len 5, the bytes use key bytes 0, 1,
            // 2, 0, 1.
            if(j >= _pwLen) j = 0;
            _data[i] ^= _pw[j++];
        }
    }

    //triple_Des 3DES
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string TridesDecEncrypt(byte[] data, string key, System.Text.Encoding encoding)
    {
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        // The key comes from Encoding.Default bytes of the string, and TripleDES accepts only 16-
        // or 24-byte keys. ECB mode needs no IV, and TransformFinalBlock strips the PKCS7 padding.
        des.Key = System.Text.Encoding.Default.GetBytes(key);
        des.Padding = PaddingMode.PKCS7;
        des.Mode = CipherMode.ECB;
        byte[] bytes = des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
        return encoding.GetString(bytes);
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update ()
    {
        // Connect watchdog: if 5 s pass without a connection while a socket exists, the thread and
        // socket are torn down.
        if (!bSocketConnected && Time.realtimeSinceStartup - fTimeInitSocket > 5f && clientSocket != null) {
            SocketQuit ();
        }
        // Moving iState to 2 makes this branch run once, and the packet goes out only if the
        // greeting matched exactly. Otherwise the state still advances and nothing is sent.
        if (bSocketConnected && iState == 1 && Time.realtimeSinceStartup - fTimeInitSocket > 1f) {
            iState = 2;
            string strPJ = "$FPJ$";
            if (recvStr == "$PJ_LINK_Res$") {
                string sendStr = "$WITHOUT_PJ$";
                // The fields are appended in a fixed order: the device id, the project tag between
                // $PJ$ and $PJ_END$, the encryption type and then the user info. Each field is
                // delimited with '$' markers.
                sendStr = sendStr + "$DEVICE_ID$" + SystemInfo.deviceUniqueIdentifier + "$";
                sendStr = sendStr + "$PJ$" + strPJ + "$PJ_END$";
                sendStr = sendStr + "$ENCRYPT_TYPE$" + Lab3D.strEncryptType + "$";
                sendStr = sendStr + "$USER_INFO$" + Lab3D.strUserInfo;
                byte[] data = Encoding.UTF8.GetBytes (sendStr);
                byte[] newData = new byte[data.Length + 1];
                newData [0] = 0;
                Buffer.BlockCopy (data, 0, newData, 1, data.Length);
                clientSocket.Send (newData);
            }
        } else if (iState == 2 && Time.realtimeSinceStartup - fTimeInitSocket > 9f) {
            clientSocket.Close ();
        }
        if (isShowMessage) {
            isShowMessage = false;
        }
        if (isQuit) {
            // A zero value starts the countdown now. Any other value is compared, and the
            // application quits 3 s later.
            if (fQuitTime == 0f) {
                fQuitTime = Time.time;
            } else if (Time.time - fQuitTime > 3.0f) {
                Application.Quit ();
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnApplicationQuit()
    {
        // Stops the receive thread and closes the socket when the application exits.
        SocketQuit();
    }
}
