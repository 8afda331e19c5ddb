/*
 * Describes one game server and saves the chosen one locally. The JSON constructor reads the
 * server-list fields as strings and turns the three optional flags into booleans. SaveServerData
 * writes the fields to PlayerPrefs under fixed keys, and GetLocalCurServerData reads them back
 * into a new instance. The saved ID decides whether an instance is created at all; the other keys
 * only fill it in.
 */
using System;
using UnityEngine;

public class ServerData
{
	public ServerData(JSONObject data)
	{
		// These string fields are read without null checks, so each of these keys must be present
		// in the entry.
		this.mServerID = data["server_id"].str;
		this.mServerName = data["server_name"].str;
		this.mServerIP = data["server_ip"].str;
		this.mServerDomain = data["server_domain"].str;
		this.mServerPort = data["server_port"].str;
		this.mServerMemo = data["server_memo"].str;
		this.mServerState = data["server_state"].str;
		// Each optional flag is true only for "y" in any letter case; a missing key leaves it
		// false.
		if (data["server_new"] != null)
		{
			this.mServerNew = (data["server_new"].str.ToLower() == "y");
		}
		if (data["server_recommed"] != null)
		{
			this.mServerRecommed = (data["server_recommed"].str.ToLower() == "y");
		}
		if (data["server_maintain"] != null)
		{
			this.mServerMaintain = (data["server_maintain"].str.ToLower() == "y");
		}
	}


	public ServerData()
	{
	}


	/// <summary>
	/// Neither constructor sets this; it is filled by the setter or from saved data.
	/// </summary>
	public string ServerType
	{
		get
		{
			return this.mServerType;
		}
		set
		{
			this.mServerType = value;
		}
	}


	public string ServerID
	{
		get
		{
			return this.mServerID;
		}
	}


	public string ServerName
	{
		get
		{
			return this.mServerName;
		}
	}


	public string ServerIP
	{
		get
		{
			return this.mServerIP;
		}
	}


	public string ServerDomain
	{
		get
		{
			return this.mServerDomain;
		}
	}


	public string ServerPort
	{
		get
		{
			return this.mServerPort;
		}
	}


	public string ServerMemo
	{
		get
		{
			return this.mServerMemo;
		}
	}


	public string ServerState
	{
		get
		{
			return this.mServerState;
		}
	}


	public bool ServerNew
	{
		get
		{
			return this.mServerNew;
		}
	}


	public bool ServerMaintain
	{
		get
		{
			return this.mServerMaintain;
		}
	}


	public bool ServerRecommed
	{
		get
		{
			return this.mServerRecommed;
		}
	}


	public void SaveServerData()
	{
		PlayerPrefs.SetString("ServerData.mServerID", this.mServerID);
		PlayerPrefs.SetString("ServerData.mServerName", this.mServerName);
		PlayerPrefs.SetString("ServerData.mServerIP", this.mServerIP);
		PlayerPrefs.SetString("ServerData.mServerDomain", this.mServerDomain);
		PlayerPrefs.SetString("ServerData.mServerPort", this.mServerPort);
		PlayerPrefs.SetString("ServerData.mServerMemo", this.mServerMemo);
		PlayerPrefs.SetString("ServerData.mServerState", this.mServerState);
		// The type key stores the static NetType rather than this instance's mServerType, so the
		// restored type is whatever NetType held at save time.
		PlayerPrefs.SetString("ServerData.mServerType", ServerData.NetType);
		// bool.ToString writes "True" or "False", which bool.Parse reads back on load.
		PlayerPrefs.SetString("ServerData.mServerNew", this.mServerNew.ToString());
		PlayerPrefs.SetString("ServerData.mServerRecommed", this.mServerRecommed.ToString());
		PlayerPrefs.SetString("ServerData.mServerMaintain", this.mServerMaintain.ToString());
	}


	public static ServerData GetLocalCurServerData()
	{
		ServerData serverData = null;
		// An instance exists only when an ID was saved; with no saved keys at all, the method
		// returns null.
		if (PlayerPrefs.HasKey("ServerData.mServerID"))
		{
			serverData = new ServerData();
			serverData.mServerID = PlayerPrefs.GetString("ServerData.mServerID");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerName"))
		{
			serverData.mServerName = PlayerPrefs.GetString("ServerData.mServerName");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerIP"))
		{
			serverData.mServerIP = PlayerPrefs.GetString("ServerData.mServerIP");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerDomain"))
		{
			serverData.mServerDomain = PlayerPrefs.GetString("ServerData.mServerDomain");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerPort"))
		{
			serverData.mServerPort = PlayerPrefs.GetString("ServerData.mServerPort");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerMemo"))
		{
			serverData.mServerMemo = PlayerPrefs.GetString("ServerData.mServerMemo");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerType"))
		{
			serverData.mServerType = PlayerPrefs.GetString("ServerData.mServerType");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerState"))
		{
			serverData.mServerState = PlayerPrefs.GetString("ServerData.mServerState");
		}
		if (PlayerPrefs.HasKey("ServerData.mServerNew"))
		{
			serverData.mServerNew = bool.Parse(PlayerPrefs.GetString("ServerData.mServerNew"));
		}
		if (PlayerPrefs.HasKey("ServerData.mServerRecommed"))
		{
			serverData.mServerRecommed = bool.Parse(PlayerPrefs.GetString("ServerData.mServerRecommed"));
		}
		if (PlayerPrefs.HasKey("ServerData.mServerMaintain"))
		{
			serverData.mServerMaintain = bool.Parse(PlayerPrefs.GetString("ServerData.mServerMaintain"));
		}
		return serverData;
	}


	/// <summary>
	/// Shared by all instances and written by SaveServerData as the server type.
	/// </summary>
	public static string NetType;


	private string mServerType;


	private string mServerID;


	private string mServerName;


	private string mServerIP;


	private string mServerDomain;


	private string mServerPort;


	private string mServerMemo;


	private string mServerState;


	private bool mServerNew;


	private bool mServerRecommed;


	private bool mServerMaintain;
}
