using System;
using System.IO;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

/// <summary>
/// Encrypts and decrypts the network client's message bodies (SelreNo.Client): XOR in place with
/// the session's XOR key, DES (ECB, PKCS7) with the key it is given (the client's default of eight
/// zero bytes included, a weak key that .NET's own DES refuses), and RSA in PKCS#1 blocks to the
/// game server's key: its public half ships as the setting Resources/server_public_key.xml, which
/// Init reads; a server hands its whole key to Init(keyXml) and decrypts with it.
/// </summary>
public class SecurityLayer
{
    private static SecurityLayer mInstance;

    private byte[] mXorKey = new byte[0];
    private RSACryptoServiceProvider mRsa;

    public static SecurityLayer Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SecurityLayer();
            }
            return mInstance;
        }
    }

    public const string ServerKeySetting = "server_public_key";

    public void Init()
    {
        if (mRsa == null)
        {
            Init(UnityEngine.Resources.Load<UnityEngine.TextAsset>(ServerKeySetting).text);
        }
    }

    public void Init(string keyXml)
    {
        mRsa = new RSACryptoServiceProvider();
        mRsa.FromXmlString(keyXml);
    }

    /// <summary>The XOR key of the session; an empty key leaves bodies as they are.</summary>
    public void SetXorKey(byte[] key)
    {
        mXorKey = key ?? new byte[0];
    }

    public void XorEncrypt(byte[] buf, int length)
    {
        for (int i = 0; mXorKey.Length > 0 && i < length && i < buf.Length; i++)
        {
            buf[i] ^= mXorKey[i % mXorKey.Length];
        }
    }

    public void XorDecrypt(byte[] buf, int length)
    {
        XorEncrypt(buf, length);
    }

    private static byte[] Des(bool encrypt, byte[] buf, int length, byte[] key, ref int outLength)
    {
        byte[] k = new byte[8];
        Array.Copy(key, k, Math.Min(8, key.Length));
        IBufferedCipher des = new PaddedBufferedBlockCipher(new DesEngine(), new Pkcs7Padding());
        des.Init(encrypt, new KeyParameter(k));
        byte[] result = des.DoFinal(buf, 0, length);
        outLength = result.Length;
        return result;
    }

    /// <summary>The result is padded to whole 8-byte blocks; outLength is its length.</summary>
    public byte[] DesEncrypt(byte[] buf, int length, byte[] key, ref int outLength)
    {
        return Des(true, buf, length, key, ref outLength);
    }

    public byte[] DesDecrypt(byte[] buf, int length, byte[] key, ref int outLength)
    {
        return Des(false, buf, length, key, ref outLength);
    }

    public byte[] RsaEncrypt(byte[] buf, int length, ref int outLength)
    {
        Init();
        int block = mRsa.KeySize / 8 - 11;
        return Blocks(buf, length, block, b => mRsa.Encrypt(b, false), ref outLength);
    }

    public byte[] RsaDecrypt(byte[] buf, int length, ref int outLength)
    {
        Init();
        int block = mRsa.KeySize / 8;
        return Blocks(buf, length, block, b => mRsa.Decrypt(b, false), ref outLength);
    }

    private static byte[] Blocks(byte[] buf, int length, int block, Func<byte[], byte[]> transform, ref int outLength)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            for (int offset = 0; offset < length; offset += block)
            {
                byte[] part = new byte[Math.Min(block, length - offset)];
                Array.Copy(buf, offset, part, 0, part.Length);
                byte[] done = transform(part);
                ms.Write(done, 0, done.Length);
            }
            outLength = (int)ms.Length;
            return ms.ToArray();
        }
    }
}
