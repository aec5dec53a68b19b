/*
 * Scrambles byte buffers in place so they can be restored, and holds shared static state for
 * loaded asset bundles. Each Lock method XORs the first _len bytes with a repeating key and then
 * swaps bytes within fixed-size groups. Its UNLock partner undoes the swaps first and then repeats
 * the same XOR, so both calls need the same key and length.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public static class LabData
{
    public static string fileHead = "";

    /// <summary>
    /// Starts with room for exactly one bundle.
    /// </summary>
    public static AssetBundle[] labAssetBundles = new AssetBundle[1];

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PasswordLock(byte[] _data, int _len)
    {
        byte[] array = Encoding.ASCII.GetBytes("<PASSWORD_KEY>");
        int num = 0;
        for (int i = 0; i < _len; i++)
        {
            if (num >= array.Length)
            {
                num = 0;
            }
            _data[i] ^= array[num++];
        }
        // Swaps each adjacent pair (0,1), (2,3) and so on; with an odd _len the last byte stays
        // put, e.g. _len 5 leaves index 4 unswapped.
        for (int j = 0; j < _len - 1; j += 2)
        {
            byte b = _data[j];
            _data[j] = _data[j + 1];
            _data[j + 1] = b;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PasswordUNLock(byte[] _data, int _len)
    {
        byte[] array = Encoding.ASCII.GetBytes("<PASSWORD_KEY>");
        // The swap must be undone before the XOR, because the key byte used depends on position;
        // in the other order key bytes would land on the wrong bytes.
        for (int j = 0; j < _len - 1; j += 2)
        {
            byte b = _data[j];
            _data[j] = _data[j + 1];
            _data[j + 1] = b;
        }
        int num = 0;
        for (int i = 0; i < _len; i++)
        {
            if (num >= array.Length)
            {
                num = 0;
            }
            _data[i] ^= array[num++];
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int num = 0;
        for (int i = 0; i < _len; i++)
        {
            if (num >= _pwLen)
            {
                num = 0;
            }
            _data[i] ^= _pw[num++];
        }
        // Swaps the first and third byte of each full three-byte group, leaving any trailing bytes
        // in place, e.g. _len 7 swaps (0,2) and (3,5) only.
        for (int j = 0; j < _len - 2; j += 3)
        {
            byte b = _data[j];
            _data[j] = _data[j + 2];
            _data[j + 2] = b;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        for (int j = 0; j < _len - 2; j += 3)
        {
            byte b = _data[j];
            _data[j] = _data[j + 2];
            _data[j + 2] = b;
        }
        int num = 0;
        for (int i = 0; i < _len; i++)
        {
            if (num >= _pwLen)
            {
                num = 0;
            }
            _data[i] ^= _pw[num++];
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesLockAssets(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int num = 0;
        int step = 100;
        int offset = 3;
        for (int i = 0; i < _len; i++)
        {
            if (num >= _pwLen)
            {
                num = 0;
            }
            // Only indices 3, 103, 203 and so on are XORed, and the key index advances only there,
            // so the k-th such byte gets key byte k modulo _pwLen.
            if (i % step == offset)
            {
                _data[i] ^= _pw[num++];
            }
        }
        for (int j = 0; j < _len - 2; j += 3)
        {
            byte b = _data[j];
            _data[j] = _data[j + 2];
            _data[j + 2] = b;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesUNLockAssets(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        for (int j = 0; j < _len - 2; j += 3)
        {
            byte b = _data[j];
            _data[j] = _data[j + 2];
            _data[j + 2] = b;
        }
        int step = 100;
        int offset = 3;
        int num = 0;
        for (int i = 0; i < _len; i++)
        {
            if (num >= _pwLen)
            {
                num = 0;
            }
            if (i % step == offset)
            {
                _data[i] ^= _pw[num++];
            }
        }
    }
}
