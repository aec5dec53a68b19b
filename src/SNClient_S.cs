/*
 * Holds a MonoBehaviour with empty frame hooks and a set of static text and byte helpers: a
 * three-byte rotation plus cyclic XOR scramble for byte arrays, DES and AES string encryption that
 * carry ciphertext as Base64, and an MD5 digest built by formatting each hash byte. The helpers
 * share no state, so each can be called on its own from any thread. The event accessors store
 * subscribers in the single delegate field td and update it with compare-and-swap loops, so
 * concurrent add or remove calls do not overwrite each other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
using System.Security.Cryptography;
using System.IO;
using System.Linq;
using DG.Tweening;
public class SNClient_S : MonoBehaviour
{

    private bool isCanCheckFromServerInBackgound = false;
    public GameObject gmeSNUserTCPClient;//SN客户端程序
    public delegate void Fun();
    public event Fun evt_CreateDialog
    {
        add
        {
            Fun current = td;
            Fun previous;
            do
            {
                previous = current;
                Fun combined = (Fun)Delegate.Combine(previous, value);
                // CompareExchange stores combined only if td still equals previous; otherwise it
                // returns the newer delegate and the loop rebuilds from that.
                current = Interlocked.CompareExchange(ref td, combined, previous);
            }
            while (current != previous);
        }
        remove
        {
            Fun current = td;
            Fun previous;
            do
            {
                previous = current;
                Fun removed = (Fun)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref td, removed, previous);
            }
            while (current != previous);
        }
    }
    Fun td;
    private bool isFirstUpdate = true;
    void Start()
    {
       
    }


    void Update()
    {

    }




    /// <summary>
    /// bytes加密解密
    /// </summary>
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // Rotates each full group of three bytes left, so a,b,c becomes b,c,a; one or two trailing
        // bytes stay in place, e.g. with _len 5 only bytes 0 to 2 move.
        for (int i = 0; i < _len - 2; i += 3)
        {
            byte b = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = b;
        }
        
        int pos = 0;

        // XORs every byte with the password, cycling through its first _pwLen bytes: with _pwLen
        // 3, bytes 0 to 5 use password bytes 0,1,2,0,1,2, so _pwLen must not exceed _pw.Length.
        for(int p = 0; p < _len; p++)
        {
            if(pos >= _pwLen)
            {
                pos = 0;
            }
            _data[p] = (byte)(_data[p] ^ _pw[pos]);
            pos++;
        }
    }

    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // Rotates each full three-byte group right, so a,b,c becomes c,a,b, the reverse of the
        // rotation in BytesLock, and then applies the same cyclic XOR.
        for (int i = 0; i < _len - 2; i += 3)
        {
            byte b = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = b;
        }

        int pos = 0;

        for (int i = 0; i < _len; i++)
        {
            if (pos >= _pwLen)
            {
                pos = 0;
            }
            _data[i] = (byte)(_data[i] ^ _pw[pos]);
            pos++;
        }
    }

    //DES加密解密
    public static string DESEncrypt(string sourceString, string key)
    {
        try
        {
            // The key is Base64: its first eight decoded bytes are the DES key and its last eight,
            // reversed, the IV. A key that is not valid Base64 falls to the outer catch and yields
            // null, while a failure during encryption, such as a rejected key, returns the input
            // unchanged.
            byte[] IV = Convert.FromBase64String(key).Take(8).ToArray();
            byte[] IV2 = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
            using (var des = new DESCryptoServiceProvider())
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] inData = Encoding.UTF8.GetBytes(sourceString);
                    try
                    {
                        using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(IV, IV2), CryptoStreamMode.Write))
                        {
                            cs.Write(inData, 0, inData.Length);
                            cs.FlushFinalBlock();
                        }
                        return Convert.ToBase64String(ms.ToArray());
                    }
                    catch
                    {
                        return sourceString;
                    }
                }
            }
        }
        catch
        {
            return null;
        }
    }

    public static string DESDecrypt(string encryptedString, string key)
    {
        // Null text or key returns null; invalid Base64 in either is not caught and throws to the
        // caller, while a failed decryption returns the ciphertext unchanged.
        if (encryptedString == null)
            return null;
        if (key == null)
            return null;
        byte[] IV = Convert.FromBase64String(key).Take(8).ToArray();
        byte[] IV2 = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
        using (var des = new DESCryptoServiceProvider())
        {
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] inData = Convert.FromBase64String(encryptedString);
                try
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(IV, IV2), CryptoStreamMode.Write))
                    {
                        cs.Write(inData, 0, inData.Length);
                        cs.FlushFinalBlock();
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
                catch
                {
                    return encryptedString;
                }
            }
        }
    }


    //AES加密解密
    public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
    {
        // The UTF-8 bytes of key become the AES key and those of iv the IV, so key must encode to
        // 16, 24 or 32 bytes and iv to 16 or the assignments throw.
        byte[] plainTextbytes = Encoding.UTF8.GetBytes(key);
        byte[] keyBytes = Encoding.UTF8.GetBytes(iv);

        byte[] data = Encoding.UTF8.GetBytes(text);

        var rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = plainTextbytes;
        rijndaelManaged.IV = keyBytes;
        rijndaelManaged.Mode = CipherMode.CBC;
        rijndaelManaged.Padding = PaddingMode.PKCS7;
        // PKCS7 always adds 1 to 16 bytes of padding, so a 5-byte text becomes one 16-byte block,
        // which is 24 Base64 characters.
        byte[] encryptedBytes = rijndaelManaged.CreateEncryptor()
            .TransformFinalBlock(data, 0, data.Length);
        return Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length);
    }

    public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
    {
        byte[] plainTextbytes = Encoding.UTF8.GetBytes(key);
        byte[] keyBytes = Encoding.UTF8.GetBytes(iv);

        // Nothing here is caught: bad Base64, a wrong key or IV, or bad padding throws to the
        // caller.
        byte[] encryptedBytes = Convert.FromBase64String(text);

        var rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = plainTextbytes;
        rijndaelManaged.IV = keyBytes;
        rijndaelManaged.Mode = CipherMode.CBC;
        rijndaelManaged.Padding = PaddingMode.PKCS7;
        byte[] data = rijndaelManaged.CreateDecryptor()
            .TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
        return Encoding.UTF8.GetString(data);
    }

    //MD5加密
    public static string MD5(string code)
    {
        MD5 md5 = System.Security.Cryptography.MD5.Create();
        byte[] bytes = Encoding.UTF8.GetBytes(code);
        // Hashes the UTF-8 bytes into a 16-byte digest; each byte is formatted with the format
        // string returned by the call below and appended in order.
        byte[] hs = md5.ComputeHash(bytes);
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < hs.Length; i++)
        {
            str.Append(hs[i].ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15628)));
        }
        return str.ToString();
    }

}
