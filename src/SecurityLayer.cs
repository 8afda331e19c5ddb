using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Encrypts and decrypts the bodies of the messages that SelreNo.Client sends and receives, by the type the message names:
/// XOR in place with the layer's key, DES with the session key the server hands out, RSA with the layer's key pair.
/// GameMgr sets it up once with Init.
/// </summary>
public class SecurityLayer
{
    private static SecurityLayer _instance;
    private byte[] mXorKey;
    private RSACryptoServiceProvider mRsa;
    private const int RSA_BLOCK = 117;
    private const int RSA_OUT_BLOCK = 128;

    public static SecurityLayer Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SecurityLayer();
            }
            return _instance;
        }
    }

    public void Init()
    {
        mXorKey = System.Text.Encoding.ASCII.GetBytes("SecurityLayer");
        if (mRsa == null)
        {
            mRsa = new RSACryptoServiceProvider(1024);
        }
    }

    public void XorEncrypt(byte[] buf, int length)
    {
        for (int i = 0; i < length; i++)
        {
            buf[i] ^= mXorKey[i % mXorKey.Length];
        }
    }

    public void XorDecrypt(byte[] buf, int length)
    {
        XorEncrypt(buf, length);
    }

    public byte[] DesEncrypt(byte[] buf, int length, byte[] key, ref int outLength)
    {
        return Des(buf, length, key, true, ref outLength);
    }

    public byte[] DesDecrypt(byte[] buf, int length, byte[] key, ref int outLength)
    {
        return Des(buf, length, key, false, ref outLength);
    }

    private static byte[] Des(byte[] buf, int length, byte[] key, bool encrypt, ref int outLength)
    {
        using (DES des = DES.Create())
        {
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            des.Key = key;
            ICryptoTransform t = encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
            byte[] res = t.TransformFinalBlock(buf, 0, length);
            outLength = res.Length;
            return res;
        }
    }

    public byte[] RsaEncrypt(byte[] buf, int length, ref int outLength)
    {
        return Rsa(buf, length, RSA_BLOCK, true, ref outLength);
    }

    public byte[] RsaDecrypt(byte[] buf, int length, ref int outLength)
    {
        return Rsa(buf, length, RSA_OUT_BLOCK, false, ref outLength);
    }

    private byte[] Rsa(byte[] buf, int length, int block, bool encrypt, ref int outLength)
    {
        if (mRsa == null)
        {
            Init();
        }
        using (MemoryStream ms = new MemoryStream())
        {
            for (int pos = 0; pos < length; pos += block)
            {
                byte[] part = new byte[Math.Min(block, length - pos)];
                Array.Copy(buf, pos, part, 0, part.Length);
                byte[] res = encrypt ? mRsa.Encrypt(part, false) : mRsa.Decrypt(part, false);
                ms.Write(res, 0, res.Length);
            }
            outLength = (int)ms.Length;
            return ms.ToArray();
        }
    }
}
