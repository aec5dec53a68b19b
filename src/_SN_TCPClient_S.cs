/*
 * Runs a license-activation exchange with a TCP server on a background thread and reports progress
 * through a UI text. InitSocket records the start time and starts a thread that connects, reads a
 * greeting and sets bSocketConnected and iState to 1. Update, on the main thread, then builds the
 * request, scrambles it with a random eight-digit password, sends it and moves iState to 2. The
 * receive loop gathers bytes and unscrambles them with the same password. A framed reply that
 * decrypts to an accepted prefix writes a license file and sets isUnLocked; any other reply sets
 * iState to 4 with a message. Update acts on these plain fields, shared by both threads, and
 * deactivates the GameObject on success, on failure or after a five-second connect timeout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

using System.Security.Cryptography;
using System.Runtime.CompilerServices;

public class _SN_TCPClient_S : MonoBehaviour
{
    /// <summary>
    /// When true, textNotes is left alone in InitSocket and in the timeout, failure, handshake and
    /// success branches of Update, so the exchange can run with no visible panel.
    /// </summary>
    public bool isInBackground = false;
    public Text textNotes;

    private Socket clientSocket;            //客户端Socket            
    private IPAddress ip;
    private IPEndPoint ipEnd;
    private string recvStr;     //接收的数据,必须为字符串          
    private string sendStr;         //发送的数据，必须为字符串  
    /// <summary>
    /// Receive buffer for one Receive call; SocketReceive swaps in a fresh array on every pass.
    /// </summary>
    private Byte[] recvData = new byte[4096];
    private Byte[] sendData;
    /// <summary>
    /// Eight-digit password made in Update when the request is sent; SocketReceive reads it on the
    /// other thread to unscramble replies.
    /// </summary>
    private string strPW;
    private int recvLen;                //接收的数据长度       
    private Thread connectThread;        //连接线程 

    public string strIP;
    public string strPort;

    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected=false;


    //0未连接   1初始化Socket   2连接中    3连接成功   4连接失败 
    public int iState = 0;
    private float fSource;
    private bool isModuleOpened = false;
    private bool isCloseQJX = false;
    private bool isUnLocked = false;
    /// <summary>
    /// Failure message chosen by the receive thread and shown by Update once iState is 4.
    /// </summary>
    private string strTextTiShi;

    /// <summary>
    /// Raw, still scrambled bytes gathered across Receive calls until a reply ends; iLength counts
    /// how many are valid.
    /// </summary>
    private byte[] recvData_all = new byte[8192];
    /// <summary>
    /// Working copy that is unscrambled on each pass, so recvData_all stays scrambled and can still
    /// take more bytes.
    /// </summary>
    private byte[] recvData_tmp = new byte[8192];
    private int iLength;

    //socket连接  
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitSocket()
    {
        if (isInBackground == false)
        {
            textNotes.text = _SN_User_Setting_S.textCN;
        }

        // Update compares against this time: if bSocketConnected is still false five real seconds
        // later, it gives up.
        fTimeInitSocket = Time.realtimeSinceStartup;
        // IPAddress.Parse and int.Parse throw on a malformed strIP or strPort before any thread
        // starts.
        ip = IPAddress.Parse(strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));
        // The thread runs SocketReceive, which connects first, so the blocking Connect and Receive
        // stay off the main thread.
        connectThread = new Thread(new ThreadStart(SocketReceive));
        connectThread.Start();
    }


    //连接  
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SocketConnet()
    {
        // Closing any earlier socket lets this method run again when SocketReceive reconnects
        // after the server closes the stream.
        if (clientSocket != null)
            clientSocket.Close();
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        clientSocket.Connect(ipEnd);

        //通过clientSocket接收数据   

        recvLen = clientSocket.Receive(recvData);
        // The greeting is only logged; its content is not checked.
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        Debug.Log(recvStr);

        // These two fields hand over to Update, which sends the activation request on its next
        // frame. After a reconnect they are set again, so a new request goes out with a new
        // password.
        bSocketConnected = true;

        iState = 1;

        recvStr = "";
    }


    //发送数据  
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SocketSend(string sendStr)
    {
        // Framing matches the request in Update: one zero byte, then the trimmed text as UTF-8.
        sendStr = sendStr.Trim();
        byte[] sendMsg = System.Text.Encoding.UTF8.GetBytes(sendStr);
        byte[] sendData = new byte[sendMsg.Length + 1];
        sendData[0] = 0;
        Buffer.BlockCopy(sendMsg, 0, sendData, 1, sendMsg.Length);

        clientSocket.Send(sendData);
    }

    //关闭Socket
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SocketQuit()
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
        // Resetting to 0 matches none of the state branches in Update.
        iState = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // the activation server's address, unless the Inspector's strIP/strPort name another one
        if (string.IsNullOrEmpty(strIP)) strIP = "192.168.10.127";
        if (string.IsNullOrEmpty(strPort)) strPort = "5390";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    // Start is called before the first frame update
    void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    // Update is called once per frame
    void Update()
    {
        if (!bSocketConnected)
        {
            // realtimeSinceStartup ignores Time.timeScale. fTimeInitSocket is 0 until InitSocket
            // runs, so if the component is active at 12 s of real time without that call, 12 > 5
            // and this branch fires on the first frame.
            if (Time.realtimeSinceStartup - fTimeInitSocket > 5)
            {
                if (clientSocket != null)
                {
                    SocketQuit();
                }

                if (isInBackground == false)
                {
                    textNotes.text = _SN_User_Setting_S.textUC;
                }

                // Deactivating the GameObject stops further Update calls; the socket, if any, is
                // closed first.
                base.gameObject.SetActive(false);
            }
        }

        if (iState == 2)
        {
            // Counts scaled frame time while waiting for the reply; after three seconds the note
            // changes from textCC to textAJ.
            fTimeSocketConneted += Time.deltaTime;
            if (fTimeSocketConneted > 3)
            {
                textNotes.text = _SN_User_Setting_S.textAJ;
            }
            else
            {
                textNotes.text = _SN_User_Setting_S.textCC;
            }
        }

        // Failure, set by the receive thread: close the connection, show the chosen message and
        // deactivate.
        if (iState == 4)
        {
            isUnLocked = false;

            if (clientSocket != null)
            {
                SocketQuit();
            }

            if (isInBackground == false)
            {
                textNotes.text = strTextTiShi;
            }

            base.gameObject.SetActive(false);
        }

        // Runs once per connection, because iState moves on to 2 here.
        if (bSocketConnected && iState == 1)
        {
            if (isInBackground == false)
            {
                textNotes.text = _SN_User_Setting_S.textCC;
            }

            iState = 2;

            DateTime time = System.DateTime.Now;
            // Reseeding from the current millisecond and drawing from Range(10000000, 99999999),
            // whose int upper bound is exclusive, gives a password of exactly eight digits.
            UnityEngine.Random.seed = time.Millisecond;
            this.strPW = UnityEngine.Random.Range(10000000, 99999999).ToString();
            byte[] bytePW = System.Text.Encoding.UTF8.GetBytes(strPW);
            time = DateTime.Now;
            UnityEngine.Random.seed = time.Millisecond;
            // The second reseed draws one value that is thrown away and then sets fSource.
            UnityEngine.Random.Range(10, 99);
            fSource = UnityEngine.Random.value;

            // User fields are joined with "U" as separator before encryption.
            string strUser = Lab3D.strUserSn + "U" + Lab3D.strDeviceID + "U" + Lab3D.strUserEmail + "U" + Lab3D.strUserName + "U" + Lab3D.strUserUnitName;

            Guid guid = Guid.NewGuid();
            // Guid.ToString() uses the hyphenated 36-character form, so these 32 characters keep
            // four hyphens and drop the last four hex digits. As UTF-8 they make a 32-byte AES
            // key.
            string strGUIDNoLine = guid.ToString().Substring(0, 32);
            string strSendEncrypt = _SN_TCPClient_S.AESEncrypt(strUser, strGUIDNoLine, "ABCDEFGHIKLMNOPQ");

            // The request holds fixed literal tags, the user type, the GUID in clear (the reply
            // reuses it as the key) and the Base64 ciphertext.
            string strCodeA = "SN" + "V1" + "T" + Lab3D.strUserType + "192." + "G" + strGUIDNoLine + "U" + strSendEncrypt;

            byte[] byteCode = System.Text.Encoding.UTF8.GetBytes(strCodeA);
            // The request bytes are scrambled in place with the password. The password is then
            // placed in front unscrambled, and a zero byte goes before both. For example, 8
            // password bytes plus N code bytes give a 9 + N byte message.
            BytesLock(byteCode, byteCode.Length, bytePW, bytePW.Length);

            byte[] byteNew = new byte[bytePW.Length + byteCode.Length];
            Buffer.BlockCopy(bytePW, 0, byteNew, 0, bytePW.Length);
            Buffer.BlockCopy(byteCode, 0, byteNew, bytePW.Length, byteCode.Length);

            byte[] byteMsg = new byte[byteNew.Length + 1];
            byteMsg[0] = 0;
            Buffer.BlockCopy(byteNew, 0, byteMsg, 1, byteNew.Length);
            clientSocket.Send(byteMsg);
        }

        // Success, set by the receive thread once the license file is written: update the settings
        // panel, found by name, and deactivate.
        if (iState == 2 && isUnLocked)
        {
            iState = 3;

            if (isInBackground == false)
            {
                GameObject objSetting = GameObject.Find("PanelUserSetting");
                objSetting.GetComponent<_SN_User_Setting_S>().textNotes.text = _SN_User_Setting_S.textJC;
                objSetting.GetComponent<_SN_User_Setting_S>().textButtonQuit.text = _SN_User_Setting_S.confirmText;
                objSetting.GetComponent<_SN_User_Setting_S>().buttonJH.gameObject.SetActive(false);
            }

            base.gameObject.SetActive(false);
        }

        if (isCloseQJX)
        {
            isCloseQJX = false;

            if (GameObject.Find("CameraMain").GetComponent<CameraMain_S>().gmePanelQiJianXiang != null)
            {
                GameObject.Find("CameraMain").GetComponent<CameraMain_S>().gmePanelQiJianXiang.SetActive(false);
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
        // clientSocket is nulled after closing, so calling SocketQuit again, from
        // OnApplicationQuit or after a failure branch, skips the close.
        SocketQuit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnApplicationQuit()
    {
        SocketQuit();
    }


    //接收数据  
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SocketReceive()
    {
        // Connects on this thread before the loop; this blocks only the worker thread.
        SocketConnet();

        while (true)
        {
            recvData = new byte[4096];
            recvLen = clientSocket.Receive(recvData);
            // Zero bytes means the server closed the stream. SocketConnet reconnects and sets
            // iState to 1, so Update sends a fresh request. Bytes already held in recvData_all are
            // kept.
            if (recvLen == 0)
            {
                SocketConnet();
                continue;
            }

            // A chunk that would overflow the 8192-byte buffer is dropped along with everything
            // gathered so far. For example, iLength 8000 plus recvLen 300 gives 8300 > 8192, so
            // all of it is discarded.
            if (iLength + recvLen > recvData_all.Length)
            {
                iLength = 0;
                recvStr = "";
                continue;
            }

            for (int i = 0; i < recvLen; i++)
            {
                recvData_all[i + iLength] = recvData[i];
            }
            iLength += recvLen;

            // The whole buffer is unscrambled from index 0 on every pass. Both the three-byte
            // rotation and the repeating password start at the first byte, so a reply can only be
            // decoded from its beginning.
            byte[] bytePW = Encoding.UTF8.GetBytes(strPW);
            for (int i = 0; i < iLength; i++)
            {
                recvData_tmp[i] = recvData_all[i];
            }
            BytesUNLock(recvData_tmp, iLength, bytePW, bytePW.Length);

            recvStr = Encoding.UTF8.GetString(recvData_tmp, 0, iLength);

            // A complete reply starts with "^^", ends with "&&&" and has at least 43 characters.
            if (recvStr.StartsWith("^^") && recvStr.EndsWith("&&&") && recvStr.Length >= 43)
            {
                // Characters 6 to 37 are the GUID that serves as the AES key.
                string strGuid = recvStr.Substring(6, 32);
                // The answer starts at index 39 and is Length − 43 characters long. With Length
                // 100 it covers indices 39 to 95, leaving the final four characters: one more,
                // then "&&&".
                string strAnswer = recvStr.Substring(39, recvStr.Length - 36 - 3 - 4);
                strAnswer = _SN_TCPClient_S.AESDecrypt(strAnswer, strGuid, "ABCDEFGHIKLMNOPQ");

                // An accepted prefix writes the license file and sets isUnLocked, which Update
                // turns into state 3. Any other answer leads to state 4.
                if (strAnswer.StartsWith("NC") || strAnswer.StartsWith("EDAU") || strAnswer.StartsWith("UL") || strAnswer.StartsWith("UK"))
                {
                    CreatSNFile(strAnswer, strGuid);
                    isUnLocked = true;
                }
                else
                {
                    //0未连接   1初始化Socket   2连接中    3连接成功   4连接失败 
                    isUnLocked = false;
                    iState = 4;

                    if (strAnswer.StartsWith("HAS"))
                    {
                        strTextTiShi = "Activation failed (1)";
                    }
                    else if (strAnswer.StartsWith("UTCMATS"))
                    {
                        strTextTiShi = "Activation failed (2)";
                    }
                    else if (strAnswer.StartsWith("UT"))
                    {
                        strTextTiShi = "Activation failed (3)";
                    }
                    else if (strAnswer.StartsWith("UN"))
                    {
                        strTextTiShi = "Activation failed (4)";
                    }
                    else if (strAnswer.StartsWith("HD"))
                    {
                        strTextTiShi = "Activation failed (5)";
                    }
                    else if (strAnswer.StartsWith("T"))
                    {
                        strTextTiShi = "Activation failed (6)";
                    }
                }
            }

            // A finished reply, valid or not, empties the buffer, so the next reply starts at
            // index 0, where unscrambling expects it.
            if (recvStr.EndsWith("&&&"))
            {
                iLength = 0;
                recvStr = "";
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreatSNFile(string strAnswer,string strGuid)
    {
        // The last "U"-separated field must parse as an integer, or int.Parse throws. Even values
        // set intUserSnType to 6, odd values to 3.
        int iDecTime = int.Parse(strAnswer.Substring(strAnswer.LastIndexOf("U") + 1, strAnswer.Length - strAnswer.LastIndexOf("U") - 1));
        if (iDecTime % 2 == 0)
        {
            Lab3D.intUserSnType = 6;
        }
        else
        {
            Lab3D.intUserSnType = 3;
        }

        // Everything after the first "U". Its last field is the same one parsed above: for
        // "NCUabcU30", sourceString is "abcU30" and strDays is "30". So 30 both picks type 6 and
        // sets the expiry 30 days ahead.
        string sourceString = strAnswer.Substring(strAnswer.IndexOf("U") + 1, strAnswer.Length - strAnswer.IndexOf("U") - 1);
        string strDays = sourceString.Substring(sourceString.LastIndexOf("U") + 1, sourceString.Length - sourceString.LastIndexOf("U") - 1);
        // The remainder is re-encrypted with the GUID reversed as the key.
        sourceString = AESEncrypt(sourceString, new string(strGuid.ToArray().Reverse().ToArray()), "ABCDEFGHIKLMNOPQ");
        int iDays = int.Parse(strDays);
        string strExtra = "V1";

        TimeSpan ts = (System.DateTime.Now - new System.DateTime(2016, 3, 8, 8, 0, 0));
        // Convert.ToInt32 rounds the span to whole seconds and throws once it passes
        // Int32.MaxValue.
        int iSeconds = Convert.ToInt32(ts.TotalSeconds);

        // Record fields, joined with "U": three times the ciphertext length, the ciphertext, the
        // seconds count, the user serial, the expiry time, a version tag and the device ID.
        string strDec = (sourceString.Length * 3).ToString() + "U" + sourceString + "U" + iSeconds.ToString() + "U" + Lab3D.strUserSn + "U" + DateTime.Now.AddDays(iDays).ToString("yyyy-MM-dd HH:mm:ss") + "U" + strExtra + "U" + Lab3D.strDeviceID;
        strDec = AESEncrypt(strDec, strGuid, "ABCDEFGHIKLMNOPQ");
        // The GUID used as the key is appended in clear after the Base64 ciphertext.
        strDec = strDec + strGuid;

        byte[] dataW2 = Encoding.UTF8.GetBytes(strDec);
        byte[] dataPW = Encoding.UTF8.GetBytes(Lab3D.strDeviceID);
        // The record is scrambled with the device ID bytes, so it can only be unscrambled with the
        // same ID.
        BytesLock(dataW2, dataW2.Length, dataPW, dataPW.Length);

        FileStream fs = null;
        BinaryWriter writer = null;
        try
        {
            fs = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/ERWQ", FileMode.OpenOrCreate);

            writer = new BinaryWriter(fs);

            string strNew = new string(System.Text.Encoding.ASCII.GetChars(dataW2));
            // BinaryWriter.Write(string) writes a 7-bit-encoded length prefix and then the
            // string's UTF-8 bytes.
            writer.Write(strNew);
            writer.Flush();
        }
        catch(Exception)
        {
            // Any failure is logged and swallowed, so the caller still sets isUnLocked.
            Debug.Log("         remind you once again .sn sn.sn.sn sn. .s n");
        }
        finally
        {
            if (writer != null)
            {
                writer.Close();
            }
            if (fs != null)
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// 数据加密
    /// </summary>
    /// <param name="_data">data, scrambled in place</param>
    /// <param name="_len">number of bytes to scramble</param>
    /// <param name="_pw">password bytes</param>
    /// <param name="_pwLen">password length</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // Step one XORs each byte with the password, restarting at its first byte after _pwLen
        // bytes.
        int j = 0;
        for (int i = 0; i < _len; i++)
        {
            if (j >= _pwLen)
            {
                j = 0;
            }
            _data[i] = (byte)(_data[i] ^ _pw[j++]);
        }

        byte _d;
        // Step two rotates each full group of three left, (a,b,c) to (b,c,a). For _len 7 the
        // groups start at 0 and 3, and byte 6 is left as it is.
        for (int i = 0; i < _len - 2; i += 3)
        {
            _d = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = _d;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte _d;
        // Undoes the steps in reverse order: first the rotation, (b,c,a) back to (a,b,c), then the
        // same XOR, which is its own inverse.
        for (int i = 0; i < _len - 2; i += 3)
        {
            _d = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = _d;
        }

        int j = 0;
        for (int i = 0; i < _len; i++)
        {
            if (j >= _pwLen)
            {
                j = 0;
            }
            _data[i] = (byte)(_data[i] ^ _pw[j++]);
        }
    }
    /// <summary>
    /// des加密
    /// </summary>
    /// <returns>The encrypt.</returns>
    /// <param name="sourceString">text to be encrypted</param>
    /// <param name="key">base64 key; its first 8 bytes are the key, its last 8 bytes reversed the IV</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DESEncrypt(string sourceString, string key)
    {
        try
        {

            // Invalid Base64 in key throws here, and the outer catch turns that into null.
            var n = Convert.FromBase64String(key);
            var key_pwd11 = n.Take(8).ToArray();
            var key_pwd22 = Convert.FromBase64String(key).Reverse().Take(8).ToArray();

            var des = new DESCryptoServiceProvider();
            using (var ms = new MemoryStream())
            {
                var inData = Encoding.UTF8.GetBytes(sourceString);
                try
                {
                    using (var encStream = new CryptoStream(ms, des.CreateEncryptor(key_pwd11, key_pwd22), CryptoStreamMode.Write))
                    {
                        encStream.Write(inData, 0, inData.Length);
                        encStream.FlushFinalBlock();
                    }

                    return Convert.ToBase64String(ms.ToArray());
                }
                catch
                {
                    // If encryption fails, the input text is returned unchanged rather than null.
                    return sourceString;
                }
            }
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// des解密
    /// </summary>
    /// <param name="encryptedString">text to be decryted</param>
    /// <param name="key">base64 key; its first 8 bytes are the key, its last 8 bytes reversed the IV</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DESDecrypt(string encryptedString, string key)
    {
        byte[] key_pwd1 = null;
        byte[] key_pwd2 = null;
        DESCryptoServiceProvider des = null;
        MemoryStream ms = null;

        if (encryptedString == null)
        {
            return null;
        }
        if (key != null)
        {
            // Invalid Base64 in key throws from here to the caller; only null inputs return null.
            key_pwd1 = Convert.FromBase64String(key).Take(8).ToArray();
            key_pwd2 = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
        }
        else
        {
            return null;
        }
        des = new DESCryptoServiceProvider();

        ms = new MemoryStream();
        using (ms)
        {

            // This decode sits outside the try, so a bad encryptedString throws to the caller. A
            // failed decryption below returns the input unchanged.
            var inData = Convert.FromBase64String(encryptedString);
            try
            {
                using (var encStream = new CryptoStream(ms, des.CreateDecryptor(key_pwd1, key_pwd2), CryptoStreamMode.Write))
                {
                    encStream.Write(inData, 0, inData.Length);
                    encStream.FlushFinalBlock();
                }

                return Encoding.UTF8.GetString(ms.ToArray());

            }
            catch
            {
                return encryptedString;
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
    {
        // Rijndael accepts a key of 16, 24 or 32 bytes and, with its default block size, a 16-byte
        // IV. The default IV string is 16 ASCII characters.
        var keyBytes = Encoding.UTF8.GetBytes(key);
        var ivBytes = Encoding.UTF8.GetBytes(iv);
        var textBytes = Encoding.UTF8.GetBytes(text);

        var rijndaelManaged = new RijndaelManaged
        {
            Key = keyBytes,
            IV = ivBytes,
            Mode = CipherMode.CBC,
            Padding = PaddingMode.PKCS7,
        };

        // PKCS7 pads up to the next 16-byte boundary. A 20-byte text becomes 32 bytes, which is 44
        // Base64 characters.
        var encryptedBytes = rijndaelManaged.CreateEncryptor().TransformFinalBlock(textBytes, 0, textBytes.Length);

        return Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string AESDecrypt(String text, String key, String iv = "1234523589356780")
    {
        var keyBytes = Encoding.UTF8.GetBytes(key);
        var ivBytes = Encoding.UTF8.GetBytes(iv);
        var encryptedBytes = Convert.FromBase64String(text);

        var rijndaelManaged = new RijndaelManaged
        {
            Key = keyBytes,
            IV = ivBytes,
            Mode = CipherMode.CBC,
            Padding = PaddingMode.PKCS7,
        };

        // Throws if the key, IV or padding do not match what was used to encrypt.
        var decryptedBytes = rijndaelManaged.CreateDecryptor().TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

        return Encoding.UTF8.GetString(decryptedBytes);
    }
    #region md5加密
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string MD5(string code)
    {
        //实例化一个md5对像
        var md5 = System.Security.Cryptography.MD5.Create();
        // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
        byte[] bs = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(code));
        // The 16 hash bytes become a 32-character string.
        var str = new StringBuilder();
        //通过使用循环，将字节类型的数组转换为字符串，此字符串是常规字符格式化所得
        foreach (byte b in bs)
        {
            // 将得到的字符串格式化为十六进制的样式，如：E2、3D、5F格式，其中大写的X表示，格式化为大写的16进制。
            str.Append(b.ToString("X2"));
        }
        //返回经过加密后的字符串
        return str.ToString();
    }
  
    #endregion
}
