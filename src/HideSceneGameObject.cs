/*
 * On enable, finds one object by a slash-separated path, either in the named loaded scene or
 * through GameObject.Find, and sets its active state to show. If time is positive, it flips the
 * object to the opposite state after that many seconds. Disabling cancels a pending flip and, with
 * showOnDisable set, applies the opposite state at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class HideSceneGameObject : MonoBehaviour {
	public string path;
	public string sceneName = string.Empty;
	public float time = 0;
	public bool showOnDisable = false;
	public bool show=false;
	GameObject go;
	void OnEnable()
	{
		if(!string.IsNullOrEmpty(sceneName))
			go = FindGameObjectInScene(sceneName);
		else
		   go = GameObject.Find(path);
		if(go!=null)
		{
			go.SetActive(show);
		}
		if(time>0)
		{
			Invoke("ShowObject",time);
		}
	}
	void OnDisable()
	{
		if(IsInvoking())
		{
			CancelInvoke();
		}
		if(showOnDisable)
		{
			ShowObject();
		}

	}
	void ShowObject()
	{
		if(go!=null)
			go.SetActive(!show);
	}
	GameObject FindGameObjectInScene(string theSceneName)
	{
		Scene scene = SceneManager.GetSceneByName(theSceneName);
		if(scene.isLoaded)
		{
			// Leading empty segments are skipped, e.g. "/A/B" splits into "", "A", "B" and
			// matching starts at "A"; a path of only slashes finds nothing.
			string[] parts = path.Split('/');
			int i =0;
			for(;i<parts.Length && string.IsNullOrEmpty(parts[i]) ;++i)
			{
				
			}
			if(i >= parts.Length)
				return null;
			var roots = scene.GetRootGameObjects() as GameObject[];
			// Several roots may share the first name; each is tried in turn and the first whose
			// whole child chain matches is returned.
			foreach(GameObject go in roots)
			{
				if(go.name.CompareTo(parts[i])==0)
				{
					GameObject t_go = go;
					int j = i+1;
					while(j<parts.Length &&  t_go!= null)
					{
						t_go = GetChildByName(t_go,parts[j++]);
					}
					if(t_go!=null)
					{
						return t_go;
					}
				}
			}
		}
		return null;
	}
	GameObject GetChildByName(GameObject parentGo,string childName)
	{
		for (int i = 0; i < parentGo.transform.childCount; ++i)
		{
			if( parentGo.transform.GetChild(i).name.CompareTo(childName)==0)
			{
				return parentGo.transform.GetChild(i).gameObject;
			}
		}
		return null;
	}
}
