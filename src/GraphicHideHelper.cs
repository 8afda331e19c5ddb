/*
 * Shows a grid of checkboxes, four per row, with one for each scene root except the branch holding
 * this component; each checkbox sets that object's active state directly. Start and OnEnable
 * collect the roots and deactivate disabledEventSystemGo. OnDisable, also reached through the Quit
 * button, clears the list and reactivates disabledEventSystemGo.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraphicHideHelper : MonoBehaviour {

	public GameObject disabledEventSystemGo;
	private List<UnityEngine.GameObject> allTopObjs = new List<UnityEngine.GameObject>();
	void Start()
	{
		GetAllRootGo();
		if(disabledEventSystemGo!=null)
		{
			disabledEventSystemGo.SetActive(false);
		}
	}
	void OnEnable()
	{
		GetAllRootGo();
		if(disabledEventSystemGo!=null)
		{
			disabledEventSystemGo.SetActive(false);
		}
	
	}
	void OnDisable()
	{
		allTopObjs.Clear();
		if(disabledEventSystemGo!=null)
		{
			disabledEventSystemGo.SetActive(true);
		}
	}

	void GetAllRootGo()
	{
		allTopObjs.Clear();
		// FindObjectsOfType returns only active objects, so roots that are already inactive when
		// the list is built get no checkbox.
		var gosArr = GameObject.FindObjectsOfType<GameObject>();
		foreach(GameObject go in gosArr)
		{
			if(go.transform.parent !=null)
				continue;
			
			if(IsPartOf(go.transform))
				continue ;

			allTopObjs.Add(go);
		}
	}
	bool IsPartOf(Transform t)
	{
		Transform current = this.transform;
		while (current != null)
		{
			if (current == t)
				return true;
			
			current = current.parent;
		}
		return false;
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnGUI()
	{
		GUI.contentColor = new Color(0.1f,1,1,1);
		GUI.backgroundColor = new Color(Color.yellow.r,Color.yellow.g,Color.yellow.b,1);
		GUILayout.BeginArea(new Rect(100,100,Screen.width-150,Screen.height-150));
		GUILayout.BeginHorizontal();
		// Drops entries whose objects have been destroyed before they are indexed below.
		allTopObjs.RemoveAll(go => go == null);
		for(int i = 0;i<allTopObjs.Count;++i)
		{
			bool oldState = allTopObjs[i].activeInHierarchy;
			allTopObjs[i].SetActive(GUILayout.Toggle(oldState,allTopObjs[i].name));
			if(i%4==3)
			{
				GUILayout.EndHorizontal();
				GUILayout.Space(5);
				GUILayout.BeginHorizontal();
			}
		}
		GUILayout.EndHorizontal();
		if(GUILayout.Button("Quit"))
		{
			this.enabled = false;
		}
		GUILayout.EndArea();

	}
}
