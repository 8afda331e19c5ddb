/*
 * On Start, asks GameMgr to set up the battle scene when its instance exists.
 */
using UnityEngine;

public class Root3DActor : MonoBehaviour
{
	void Start()
	{
		if(GameMgr.Instance != null)
			GameMgr.Instance.InitBattleScene();
	}
}
