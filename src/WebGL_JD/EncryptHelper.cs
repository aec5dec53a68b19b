/*
 * These static helpers turn strings into Base64 ciphertext and back with DES and AES, and hash
 * strings to lowercase hex MD5. DES derives both key and IV from one Base64 key string, while AES
 * takes its key and IV as UTF-8 text. Each encrypt and decrypt pair must be given the same key,
 * and for AES the same IV. The DES pair returns null or the input string on failure, whereas the
 * AES and MD5 helpers let exceptions propagate.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace WebGL_JD
{
    /// <summary>
    /// 加密操作类
    /// </summary>
    public class EncryptHelper
    {
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="sourceString">待加密的字符串</param>
        /// <param name="key">密钥,长度必须为8位</param>
        public static string DESEncrypt(string sourceString, string key)
        {
            // The outer catch returns null, which covers a key that is not valid Base64 and a null
            // sourceString. The key is the first 8 decoded bytes, and the IV is the last 8 bytes
            // in reverse order. For example, 12 decoded bytes b0..b11 give key b0..b7 and IV b11,
            // b10, … b4.
            try
            {
                //从base64字符串还原二进制密钥
                byte[] rgbKey = Convert.FromBase64String(key).Take(8).ToArray();

                //从base64字符串还原二进制初始化向量（反转就可以）
                byte[] rgbIV = Convert.FromBase64String(key).Reverse().Take(8).ToArray();

                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    byte[] inputByteArray = Encoding.UTF8.GetBytes(sourceString);
                    try
                    {
                        // A decoded key shorter than 8 bytes yields short arrays, so
                        // CreateEncryptor throws here and the inner catch applies.
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(inputByteArray, 0, inputByteArray.Length);
                            // FlushFinalBlock writes the final padded block. ToArray is called
                            // after cryptoStream is disposed, which also closes memoryStream, and
                            // MemoryStream.ToArray still works when the stream is closed.
                            cryptoStream.FlushFinalBlock();
                        }
                        return Convert.ToBase64String(memoryStream.ToArray());
                    }
                    catch
                    {
                        // On this failure the original plaintext is returned, not null.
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
        /// DES解密
        /// </summary>
        /// <param name="encryptedString">加密后的字符串</param>
        /// <param name="key">密钥</param>
        public static string DESDecrypt(string encryptedString, string key)
        {
            // Null input returns null before any key work.
            if (encryptedString == null) return null;
            try
            {
                //从base64字符串还原二进制密钥
                byte[] rgbKey = Convert.FromBase64String(key).Take(8).ToArray();

                //从base64字符串还原二进制初始化向量（反转就可以）
                byte[] rgbIV = Convert.FromBase64String(key).Reverse().Take(8).ToArray();

                // The ciphertext must be Base64. A bad ciphertext or key lands in the empty outer
                // catch and falls through to return the input unchanged, so only null input yields
                // null.
                byte[] inputByteArray = Convert.FromBase64String(encryptedString);

                using (var dCSP = new DESCryptoServiceProvider())
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    try
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(inputByteArray, 0, inputByteArray.Length);
                            // FlushFinalBlock checks and strips the padding, so a mismatched key
                            // or IV typically throws here and the input string is returned.
                            cryptoStream.FlushFinalBlock();
                        }

                        return Encoding.UTF8.GetString(memoryStream.ToArray());
                    }
                    catch
                    {
                        return encryptedString;
                    }
                }
            }
            catch
            {

            }

            return encryptedString;
        }
        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="text">待加密字符</param>
        /// <param name="key">密钥仅能为128位或者256位；32或者64长度的字符</param>
        /// <param name="iv">为128位长度，采用16个字符。</param>
        public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
        {
            // The key is taken as raw UTF-8 bytes, so RijndaelManaged accepts only 16, 24 or 32
            // bytes, and the IV must be 16 bytes. Other sizes throw from the setters below, with
            // no catch.
            byte[] byKey = Encoding.UTF8.GetBytes(key);
            byte[] byIV = Encoding.UTF8.GetBytes(iv);
            byte[] byEncrypt;
            byte[] inputByteArray = Encoding.UTF8.GetBytes(text);
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            rijndaelManaged.Key = byKey;
            rijndaelManaged.IV = byIV;
            rijndaelManaged.Mode = CipherMode.CBC;
            rijndaelManaged.Padding = PaddingMode.PKCS7;
            // The whole input is encrypted in one call, and PKCS7 rounds its length up to the next
            // multiple of 16. A 5-byte text gives 16 bytes (24 Base64 chars), and a 16-byte text
            // gives 32 bytes, because a full padding block is added.
            byEncrypt = rijndaelManaged.CreateEncryptor().TransformFinalBlock(inputByteArray, 0, inputByteArray.Length);
            return Convert.ToBase64String(byEncrypt, 0, byEncrypt.Length);
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="text">待解密的字符</param>
        /// <param name="key">密钥；可以是64位或者128位的字符</param>
        /// <param name="iv">密钥偏移量，与加密使用的值必须相同。为128位长度，采用16个字符。</param>
        public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
        {
            byte[] bykey = Encoding.UTF8.GetBytes(key);
            byte[] byiv = Encoding.UTF8.GetBytes(iv);
            // The text must be Base64 output of AESEncrypt made with the same key and iv.
            // Otherwise the decode or padding check throws to the caller.
            byte[] byEncrypt = Convert.FromBase64String(text);
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            rijndaelManaged.Key = bykey;
            rijndaelManaged.IV = byiv;
            rijndaelManaged.Mode = CipherMode.CBC;
            rijndaelManaged.Padding = PaddingMode.PKCS7;
            var byDecrypt = rijndaelManaged.CreateDecryptor().TransformFinalBlock(byEncrypt, 0, byEncrypt.Length);
            return Encoding.UTF8.GetString(byDecrypt);
        }

        /// <summary>
        /// 	MD5加密
        /// </summary>
        /// <param name="code">要进行md5加密的字符串</param>
        /// <returns>经过md5加密的字符串</returns>
        public static string MD5(string code)
        {
            var md5 = System.Security.Cryptography.MD5.Create();

            var bytes = Encoding.UTF8.GetBytes(code);
            // The digest is 16 bytes computed over the UTF-8 bytes, and a null code throws.
            var hash = md5.ComputeHash(bytes);

            var stringBuilder = new StringBuilder();
            foreach (var b in hash)
            {
                // "x2" writes two lowercase hex digits per byte (byte 10 becomes "0a"), so the
                // result is always 32 characters.
                stringBuilder.Append(b.ToString("x2"));
            }

            return stringBuilder.ToString();
        }
    }
}
