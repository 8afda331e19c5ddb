/*
 * Starts and tracks an update check through the Android activity. Instance lazily creates a single
 * component on a GameObject that survives scene loads. QueryUpdate clears the callback flag and
 * calls the activity's queryUpdate. OnLebianUpdateCallback sets the flag back, so
 * LebianUpdateCallback reads false only while a query is outstanding.
 */
using UnityEngine;

public class LebianSdk : MonoBehaviour 
{
    private static LebianSdk _instance = null;

	private bool  bLebianUpdateCallback = true;

	public static LebianSdk Instance
	{
		get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("LebianGo");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<LebianSdk>();
            }
            return _instance;
        }
	}

	public bool LebianUpdateCallback
	{
		get { return bLebianUpdateCallback; }
	}

	#region Query_the_client_upgrade_signal
	/// <summary>
	/// Queries the update.
	/// </summary>
	public void QueryUpdate()
	{
		// With NoSDK set, nothing is queried and the flag keeps its current value.
		if(ChannelsConfig.NoSDK){
			return;
		}
		bLebianUpdateCallback=false;
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) 
		{
			//Query - client upgrade
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("queryUpdate");
		}
			
	}
	#endregion

    void Start() 
    {
	
	}

	///The client whether upgrade callback
	public void OnLebianUpdateCallback (string ret)
	{
		Log.w ("OnLebianUpdateCallback:{0}", ret);
		bLebianUpdateCallback = true;
	}
}
