/*
 * Holds the winner's name, the loser's name and a kill count; the names start empty, but the
 * constructor and setters accept any value, null included.
 */
using UnityEngine;

public class MyInfoDataForKillOrDead 
{
	private string winName = string.Empty;
	private string loseName = string.Empty;
	private int killNum;

	public MyInfoDataForKillOrDead(string win,string lose,int killNum)
	{
		WinName = win;
		LoseName = lose;
		KillNum = killNum;
	}


	public string LoseName {
		get {
			return loseName;
		}
		set {
			loseName = value;
		}
	}

	public string WinName {
		get {
			return winName;
		}
		set {
			winName = value;
		}
	}

	public int KillNum {
		get {
			return killNum;
		}
		set {
			killNum = value;
		}
	}
}
