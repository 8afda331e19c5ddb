/*
 * Scene marker that loads a monster prefab through ResMgr and mounts it at its own transform,
 * hiding listed child nodes and optionally playing a starting animation. Load issues the request,
 * and OnObjectLoad does the setup and then sets Loaded, which blocks further Load calls.
 */
using UnityEngine;

public class SceneObjectPoint : MonoBehaviour
{
    public string prefabName;

    public string[] hideNodes;
    private bool mLoaded;

    public GameObject go;

    public string animName = string.Empty;
    public bool Loaded { get { return mLoaded; } set { mLoaded = value; } }

    public void Load()
    {
        // Loaded becomes true only in the callback, so Load calls made before the callback arrives
        // each issue another request.
        if (Loaded == false)
            ResMgr.Instance.LoadMonsterAsset(prefabName, OnObjectLoad);
    }

    private void OnObjectLoad(GameObject go)
    {
        this.go = go;
        if (go != null)
        {
            var originalScale = go.transform.localScale;
            // SetParent keeps world scale by default, which changes localScale, so the prefab's
            // local scale is saved first and restored below.
            go.transform.SetParent(transform);
            Common.SetGameObjectLayer(go, "3D");
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = originalScale;

            if (hideNodes != null)
            {
                foreach (var name in hideNodes)
                {
                    // Find takes a path relative to the loaded object, e.g. "Body/Weapon"; names
                    // that are not found are skipped.
                    var trans = go.transform.Find(name);
                    if (trans != null)
                    {
                        trans.gameObject.SetActive(false);
                    }
                }
            }

            if (!string.IsNullOrEmpty(animName))
            {
                var animator = go.GetComponent<Animator>();
                if (animator != null)
                {
                    // An Animator is preferred, and the legacy Animation component is tried only
                    // when there is no Animator.
                    animator.Play(animName);
                }
                else
                {
                    var anim = go.GetComponent<Animation>();
                    if (anim != null)
                    {
                        anim.Play(animName);
                    }
                }
            }
        }
        else
        {
            Log.E("Scene Object {0}:{1} load failed!", prefabName, prefabName);
        }

        // Set even when loading failed, so a failed point is not requested again.
        Loaded = true;
    }


}
