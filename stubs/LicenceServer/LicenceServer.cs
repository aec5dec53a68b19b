// Stand-in for the licence servers the clients of src/ talk to (not available here), written from the clients' code:
// "sn"  = the SN activation server of _SN_TCPClient_S, "net" = the network licence server of TcpClient_S /
// TcpClientForXWAndroid_S. Both ALWAYS REFUSE. Listens on 127.0.0.1 only.
// dotnet LicenceServer.dll sn|net PORT   (serves until killed); tests call LicenceServer.Start(kind, port) and Stop() it.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public static class LicenceServer
{
    static void Main(string[] a)
    {
        Start(a[0], int.Parse(a[1]));
        Thread.Sleep(Timeout.Infinite);
    }

    public static TcpListener Start(string kind, int port)
    {
        var l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        Run(() => { while (true) { var s = l.AcceptSocket(); Run(() => Serve(kind, s)); } });
        return l;
    }

    static void Run(ThreadStart f) => new Thread(() => { try { f(); } catch (SocketException) { } catch (System.ObjectDisposedException) { } }) { IsBackground = true }.Start();

    static void Serve(string kind, Socket s)
    {
        using (s)
        {
            var buf = new byte[8192];
            s.Send(Encoding.UTF8.GetBytes("OK")); // the clients take any first message as the greeting
            if (kind == "sn")
            {
                // request: 0, 8-digit key, BytesLock("SNV1T" + type + "192.G" + guid32 + "U" + AES(user data)) with the key
                int n = s.Receive(buf);
                var pw = buf[1..9];
                var code = buf[9..n];
                BytesUNLock(code, pw);
                string c = Encoding.UTF8.GetString(code);
                string guid = c.Substring(c.IndexOf("192.G") + 5, 32);
                // answer "UN": the client shows "Activation failed (4)"
                var aes = Aes.Create();
                aes.Key = Encoding.UTF8.GetBytes(guid);
                aes.IV = Encoding.UTF8.GetBytes("ABCDEFGHIKLMNOPQ");
                var ans = Encoding.UTF8.GetBytes("UN");
                var reply = Encoding.UTF8.GetBytes("^^0000" + guid + "U" + System.Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(ans, 0, ans.Length)) + "U&&&");
                BytesLock(reply, pw);
                s.Send(reply);
            }
            else
            {
                // the key these clients share with their server is not in the code: a refusal ("-10002", their error
                // value) is all the stand-in can send
                Thread.Sleep(200);
                s.Send(Encoding.UTF8.GetBytes("-10002"));
            }
            while (s.Receive(buf) > 0) { } // until the client closes
        }
    }

    // the clients' scrambling (_SN_TCPClient_S.BytesLock / BytesUNLock): XOR with the key, then rotate each 3 bytes
    static void BytesLock(byte[] d, byte[] pw)
    {
        for (int i = 0; i < d.Length; i++) d[i] ^= pw[i % pw.Length];
        for (int i = 0; i < d.Length - 2; i += 3) { byte b = d[i]; d[i] = d[i + 1]; d[i + 1] = d[i + 2]; d[i + 2] = b; }
    }

    static void BytesUNLock(byte[] d, byte[] pw)
    {
        for (int i = 0; i < d.Length - 2; i += 3) { byte b = d[i]; d[i] = d[i + 2]; d[i + 2] = d[i + 1]; d[i + 1] = b; }
        for (int i = 0; i < d.Length; i++) d[i] ^= pw[i % pw.Length];
    }
}
