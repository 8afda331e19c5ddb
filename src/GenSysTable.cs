/*
 * Offers three IMGUI buttons, each starting a coroutine that downloads gzip-compressed config data
 * from one endpoint. The coroutine decompresses the data and reads its length-prefixed key/value
 * records. A "version" record is kept as text, and other records are handed to DataTableMgr as
 * table data. The registered tables are then written back in the same record layout to a
 * "systable" file in the working directory, headed by an MD5 text digest. The downloading flag
 * hides the buttons so only one download runs at a time.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Net;
using System;

public class GenSysTable : MonoBehaviour
{
    string s_Dir;
    /// <summary>
    /// Byte width of the digest header at the start of the saved file.
    /// </summary>
    const int md5len = 32;

    private string s_SysTableUrl = "http://203.0.113.10:20180/sysconfig?version=-1&unzip=0";
    private string s_SysTableUrlForAndroid = "http://203.0.113.10:20680/sysconfig?version=-1&unzip=0";
    private string s_SysTableUrlForIos = "http://203.0.113.10:23580/sysconfig?version=-1&unzip=0";

    /// <summary>
    /// Written to the file unchanged when the response has no "version" record.
    /// </summary>
    private string m_strVersion = "0";  // 默认
    private bool downloading = false;

    void Awake()
    {
        s_Dir = Directory.GetCurrentDirectory()+"/";
    }

    void OnGUI()
    {
        if (downloading == false)
        {
            if (GUILayout.Button("GenSysTable", GUILayout.Width(200), GUILayout.Height(200)))
            {
                StartCoroutine(DownloadSysTable(s_SysTableUrl));
            }

            if (GUILayout.Button("GenSysTableForAndroid", GUILayout.Width(200), GUILayout.Height(200)))
            {
                StartCoroutine(DownloadSysTable(s_SysTableUrlForAndroid));
            }

            if (GUILayout.Button("GenSysTableForIos", GUILayout.Width(200), GUILayout.Height(200)))
            {
                StartCoroutine(DownloadSysTable(s_SysTableUrlForIos));
            }
        }
    }

    IEnumerator DownloadSysTable(string url)
    {
        downloading = true;
        WWW s_DownloadSysTblWWW = new WWW(url);
        yield return s_DownloadSysTblWWW;
        // On a download error the flag is cleared and nothing is parsed or written.
        if (s_DownloadSysTblWWW.error != null)
        {
            downloading = false;
            yield break;
        }

        byte[] s_Data =Ionic.Zlib.GZipStream.UncompressBuffer(s_DownloadSysTblWWW.bytes); ;

        s_DownloadSysTblWWW.Dispose();
        s_DownloadSysTblWWW = null;
        // The file is written only when parsing succeeds, which fails only for null or empty data.
        if (parseServerConfig(s_Data))
        {
            DirectoryInfo tmpDir = new DirectoryInfo(s_Dir);
            if (!tmpDir.Exists)
            {
                tmpDir.Create();
            }
            SaveNormalSysTable();
        }

        downloading = false;
        s_Data = null;
        Debug.Log("Completed");
    }

    private bool parseServerConfig(byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
            return false;

        int index = 0;
        while (true)
        {
            // Stops once fewer than five bytes remain. For example, with 10 bytes and index 6, 6 +
            // 4 >= 10 ends the loop.
            if (index + 4 >= bytes.Length)
                break;
            //read length
            int nKeyLength = ConfigData.parseLength(ref bytes, ref index);
            string key = Encoding.UTF8.GetString(bytes, index, nKeyLength);
            index += nKeyLength;

            int nJsonDataLength = ConfigData.parseLength(ref bytes, ref index);
            if (key == "version")
            {
                m_strVersion = Encoding.UTF8.GetString(bytes, index, nJsonDataLength);
                index += nJsonDataLength;
            }
            else
            {
                // Every record is deserialised, but only registered keys are converted. The index
                // still advances past unregistered ones, so they are skipped.
                System.Object ob = ConfigMsgPack.DeserializeBytes(bytes, nJsonDataLength, index);
                if (DataTableMgr.Instance.TableRegistered(key))
                {
                    DataTableMgr.Instance.ConvertJsonData2Table(key, ob, false);
                }
                index += nJsonDataLength;
            }
        }
        return true;
    }

    private void SaveNormalSysTable()
    {
        // 写到内存流
        Stream ms = new MemoryStream();

        // 先写入版本号
        byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes("version");
        // Each length is a 4-byte integer in network (big-endian) order followed by the UTF-8
        // bytes. The key "version" is written as 00 00 00 07 and then its 7 bytes.
        byte[] keyLenght = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(keyBytes.Length));
        ms.Write(keyLenght, 0, keyLenght.Length);
        ms.Write(keyBytes, 0, keyBytes.Length);

        keyBytes = System.Text.Encoding.UTF8.GetBytes(m_strVersion);
        keyLenght = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(keyBytes.Length));
        ms.Write(keyLenght, 0, keyLenght.Length);
        ms.Write(keyBytes, 0, keyBytes.Length);

        // 写到内存流
        for (int i=0; i<DataTableMgr.Instance.TableNameList.Count; i++)
        {
            // Tables are written in TableNameList order. A table whose WriteTable call fails is
            // left out entirely, key included.
            string name = DataTableMgr.Instance.TableNameList[i];
            Stream tableStream = new MemoryStream();
            bool success = DataTableMgr.Instance.WriteTable(name, ref tableStream);
            if (success)
            {
                // 先写key
                byte[] kBuffer = System.Text.Encoding.UTF8.GetBytes(name);
                byte[] kLengthBuf = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(kBuffer.Length));
                ms.Write(kLengthBuf, 0, kLengthBuf.Length);
                ms.Write(kBuffer, 0, kBuffer.Length);

                byte[] bufdata = ((MemoryStream)tableStream).ToArray();
                kLengthBuf = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(bufdata.Length));
                ms.Write(kLengthBuf, 0, kLengthBuf.Length);
                ms.Write(bufdata, 0, bufdata.Length);
            }
        }

        string systbl = s_Dir + "systable";
        // FileMode.Create replaces any existing file.
        FileStream f = new FileStream(systbl, FileMode.Create);

        byte[] bytes = ((MemoryStream)ms).ToArray();
        string md5str = MD5Util.Encode(bytes);
        byte[] md5bytes = Encoding.UTF8.GetBytes(md5str);
        // The first 32 bytes of the digest text form the header, and the record body follows.
        f.Write(md5bytes, 0, md5len);
        f.Seek(md5len, SeekOrigin.Begin);
        f.Write(bytes, 0, bytes.Length);
        f.Flush();
        f.Close();
    }
}
