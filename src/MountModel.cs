/*
 * On Start, asks the resource pool to load the model named by modelName under a fixed pool key. It
 * then attaches the result as a child with zero local offset, unit scale and no rotation.
 */
using UnityEngine;

public class MountModel : MonoBehaviour
{
	public string modelName;

	private void Start()
	{
		this.Mount();
	}

	private void Mount()
	{
		if (string.IsNullOrEmpty(this.modelName))
		{
			return;
		}
		string resPoolKey = "monster/kaichang";
		CacheResPoolMgr.Instance.LoadModel(resPoolKey, this.modelName, new ResMgr.GameObjectLoaderCallback(this.OnLoadModelCompleted));
	}

	private void OnLoadModelCompleted(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		go.transform.SetParent(base.transform);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.transform.localRotation = Quaternion.Euler(Vector3.zero);
		go.name = this.modelName;
	}
}
