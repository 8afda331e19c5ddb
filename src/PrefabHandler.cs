/*
 * Clones each non-null prefab under this object, resets its local pose, optionally sets its layer,
 * and copies the world pose from the sync transform with the same index before setting its active
 * state. Loading runs once, in Awake when loadOnAwake is set and in Start otherwise, then this
 * component removes itself.
 */
using UnityEngine;

public class PrefabHandler : MonoBehaviour {

    public Transform[] prefabs;
    public bool autoActivePrefab;

    public Transform[] syncTransforms;

    public bool loadOnAwake;
    public string layerName = string.Empty;

    private void Awake()
    {
        if(loadOnAwake)
        {
            ProcessLoad();
        }

    }

    void Start () {

        if(loadOnAwake == false)
        {
            ProcessLoad();
        }

    }

    void ProcessLoad()
    {
        if(prefabs != null && prefabs.Length > 0)
        {
            for(int ii = 0; ii < prefabs.Length; ii++)
            {
                Transform t = prefabs[ii];
                if(t != null)
                {
                    GameObject cloneObj = (GameObject)GameObject.Instantiate(t.gameObject);

                    cloneObj.transform.SetParent(transform);
                    cloneObj.transform.localScale = Vector3.one;
                    cloneObj.transform.localPosition = Vector3.zero;
                    cloneObj.transform.localEulerAngles = Vector3.zero;
                    // Instantiate appends "(Clone)" to the name, so the prefab's own name is
                    // restored.
                    cloneObj.name = t.name;
                    if(string.IsNullOrEmpty(this.layerName) == false)
                        Common.SetGameObjectLayer(cloneObj, this.layerName);

                    // Pairing is by index: prefab 2 uses syncTransforms[2], and a shorter array
                    // leaves later clones at the local origin.
                    if(syncTransforms != null && syncTransforms.Length > ii && syncTransforms[ii] != null)
                    {
                        cloneObj.transform.position = syncTransforms[ii].position;
                        cloneObj.transform.eulerAngles = syncTransforms[ii].eulerAngles;
                        // The sync object's local scale replaces the unit scale set above.
                        cloneObj.transform.localScale = syncTransforms[ii].localScale;
                    }

                    cloneObj.SetActive(autoActivePrefab);
                }
            }

            // Only this component is destroyed, not its game object, so loading does not repeat;
            // with an empty prefabs array it stays.
            DestroyImmediate(this);
        }
    }

}
