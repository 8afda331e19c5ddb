/*
 * On enable, reads path as a root object name followed by an optional child path, and searches the
 * root objects of every loaded scene. It activates the first match and, when time is positive,
 * deactivates it again after that many seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowSceneGameObject : MonoBehaviour {

	public string path;
	public float time;
	GameObject go;
	void OnEnable () 
	{
		string p = path;

		// Leading slashes are stripped first; e.g. "//Root/A/B" gives root "Root" and child path
		// "A/B", and "Root" alone targets the root itself.
		int t = p.IndexOf('/');
		while (t == 0)
		{
			p = p.Substring(1);
			t = p.IndexOf('/');
		}
		string sceneName = string.Empty;
		
		if (t > 0)
		{
			sceneName = p.Substring(0, t);

			p = p.Substring(t + 1);
		}
		else
		{
			sceneName = p;
			p = string.Empty;
		}

        go = null;    
	    for(int i=0;i<SceneManager.sceneCount;i++)
	    {
	        Scene sc = SceneManager.GetSceneAt(i);
	        GameObject[] all = sc.GetRootGameObjects();
	        for(int j=0;j<all.Length;j++)
	        {
	            if(all[j].name==sceneName)
	            {
	                if(string.IsNullOrEmpty(p))
	                {
	                    go = all[j];
	                    break;
	                }
	                // When several roots in one scene share the name, a later root that contains
	                // the child path overrides an earlier one. The scene loop stops at the first
	                // scene that yields a match.
	                Transform t1 = all[j].transform.Find(p);
	                if(t1!=null)
	                {
	                    go = t1.gameObject;
	                }
	            }
	        }
	        if(go!=null)
	        {
	            break;
	        }
	    }
	    
		if(go!=null)
		{
		    go.SetActive(true);
			if(time>0)
			{
				Invoke("HideObject",time);
			}
		}
	}

	void HideObject()
	{
		if(go!=null)
		{
			go.SetActive(false);
		}
	}
}
