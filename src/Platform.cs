/*
 * Copies Unity's application paths into static fields once and derives cached document and asset
 * bundle locations from them. The lazy properties call Initialize themselves, but the three plain
 * path getters return empty strings until it has run.
 */
using UnityEngine;

public class Platform
{
	public static void Initialize()
	{
		if( !mbInitialized )
		{
			m_dataPath = Application.dataPath;
			m_persistentDataPath = Application.persistentDataPath;
			m_streamingAssetsPath = Application.streamingAssetsPath;
			Log.w("Hello Platform: {0} / {1} / {2}", m_dataPath, m_persistentDataPath, m_streamingAssetsPath );
			mbInitialized = true;
		}
	}

	public static string DataPath{ get{ return m_dataPath; } }
	public static string StreamingAssetsPath{ get{ return m_streamingAssetsPath; } }
	public static string PersistentDataPath{ get{ return m_persistentDataPath; } }
	/// <summary>
	/// An empty cache means not yet built; the persistent path gains a trailing slash, so
	/// "/data/app" becomes "/data/app/".
	/// </summary>
	public static string DocumentPath{ get{ if( m_strDocPath.Length == 0 ) { Initialize(); m_strDocPath = string.Format( "{0}/", m_persistentDataPath ); } return m_strDocPath; } }

	/// <summary>
	/// Appends "!assets" straight onto the data path with no separator.
	/// </summary>
	public static string BaseAssetBundlePath { get { if( m_BasePath.Length == 0 ) { Initialize(); m_BasePath = m_dataPath + "!assets"; } return m_BasePath; } }
	public static string BaseAssetBundleUrl { get { if( m_BaseUrl.Length == 0 ) { Initialize(); m_BaseUrl = m_streamingAssetsPath; } return m_BaseUrl; } }

	static string m_BaseUrl = string.Empty;
	static string m_BasePath = string.Empty;
	static string m_strDocPath = string.Empty;
	static string m_dataPath = string.Empty;
	static string m_persistentDataPath = string.Empty;
	static string m_streamingAssetsPath = string.Empty;

	static bool mbInitialized = false;
}
