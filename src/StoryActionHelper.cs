/*
 * Each public method takes one string, sometimes packed as "name:value" and split on colons, and
 * acts on scene objects: starting an Animator or legacy Animation, cloning a child UI object onto
 * the UI root, destroying such a clone, giving an animated rig one of two cameras, and showing or
 * hiding an object. The methods share no state, so call order does not matter; Attach and Deattach
 * pair up only when the clone's "_c" name is passed to Deattach.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Story action helper.
/// </summary>
public class StoryActionHelper : MonoBehaviour {
    // Use this for initialization
    void Start () {

    }

    public void PlayAnimator(string goName)
    {
        string strAnimName = string.Empty;
        Transform curParent = this.transform;
        if (goName != null && goName.Length > 0)
        {
            // Example: "Door:Open" gives goName "Door" and trigger "Open"; "Door:Open:x" uses only
            // the first two parts; without a colon goName stays whole and no trigger is set.
            string[] strSplit = goName.Split(':');
            if (strSplit.Length > 1)
            {
                goName = strSplit[0];
                strAnimName = strSplit[1];
            }
            // The name is tried first as a path under this transform, then scene-wide with
            // GameObject.Find, which only finds active objects.
            Transform tr = curParent.Find(goName);
            if (tr == null)
            {
                GameObject go = GameObject.Find(goName);
                if (go != null)
                    tr = go.transform;
            }
            Animator anim = null;
            if(tr != null)
                anim = tr.GetComponent<Animator>();
            if (anim != null)
            {
                // Without a trigger name the Animator is only enabled, leaving playback to its
                // controller.
                if (strAnimName != null && strAnimName.Length > 0)
                {
                    anim.enabled = true;
                    anim.SetTrigger(strAnimName);
                }
                else
                {
                    anim.enabled = true;
                }
            }
            else
            {
                // The legacy Animation fallback is used only when no Animator is found, and Play
                // starts its default clip.
                Animation animC = null;
                if (tr != null)
                    animC = tr.GetComponent<Animation>();
                if (animC != null)
                {
                    animC.enabled = true;
                    animC.Play();
                }
            }
        }
    }

    public void AttachUIComponent(string prefab)
    {
        if (prefab != null && prefab.Length > 0)
        {
            Transform curParent = this.transform;
            Transform prefabTrans = curParent.Find(prefab);
            if (prefabTrans != null)
            {
                GameObject prefabN = GameObject.Instantiate(prefabTrans.gameObject) as GameObject;
                // The "_c" suffix is the name DeattachUIComponent must be given to find this
                // clone.
                prefabN.name = prefabTrans.gameObject.name + "_c";
                RectTransform rect = prefabN.transform.GetComponent<RectTransform>();
                rect.SetParent(UIManager.Instance.UIRoot.transform);
                // Anchors spanning 0 to 1 with zero offsets stretch the clone over the whole UI
                // root.
                rect.anchorMin = Vector2.zero;
                rect.anchorMax = Vector2.one;
                rect.offsetMin = Vector2.zero;
                rect.offsetMax = Vector2.zero;
                rect.localScale = Vector3.one;
                // Moving the clone to the last sibling makes it draw over the other UI under the
                // root.
                rect.SetAsLastSibling();
                prefabN.SetActive(true);
            }
        }
    }

    // 注销UI Component
    public void DeattachUIComponent(string prefab)
    {
        if (prefab != null && prefab.Length > 0)
        {
            // Only a path directly under the UI root is searched, not this object's children.
            Transform prefabTrans = UIManager.Instance.UIRoot.transform.Find(prefab);
            if (prefabTrans != null)
            {
                // Deactivating first hides the object at once, because Destroy only takes effect
                // at the end of the frame.
                prefabTrans.gameObject.SetActive(false);
                Destroy(prefabTrans.gameObject);
            }
        }
    }

    // 播放相机动画
    public void PlayCameraAnim(string strParam)
    {
        if(strParam != null && strParam.Length > 0)
        {
            string[] np = strParam.Split(':');
            // Needs exactly "RigName:CameraName"; the rig is looked up under this transform and
            // the camera under "CameraContainer".
            if(np.Length == 2)
            {
                Transform tr = this.transform.Find(np[0]);
                GameObject cameras = GameObject.Find("CameraContainer");
                Transform camTr = cameras.transform.Find(np[1]);
                if(tr != null && camTr != null)
                {
                    Animator anim = tr.GetComponent<Animator>();
                    CameraFbxAnim camFbx = tr.GetComponent<CameraFbxAnim>();
                    if(camFbx != null && anim != null)
                    {
                        camTr.gameObject.SetActive(true);
                        camFbx.controlCamera = camTr;
                        camFbx.enabled = true;
                        anim.enabled = true;
                        string camName = camTr.name;
                        // "Camera" and "Camera2" exclude each other: activating one switches the
                        // other off, and any other camera name leaves both as they are.
                        if(camName == "Camera")
                        {
                            Transform camTr2 = cameras.transform.Find("Camera2");
                            if(camTr2 != null)
                                camTr2.gameObject.SetActive(false);
                        }
                        else if(camName == "Camera2")
                        {
                            Transform camTr1 = cameras.transform.Find("Camera");
                            if (camTr1 != null)
                                camTr1.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    // 设置是否显隐对象
    public void SetObjectVisible(string strParam)
    {
        if(strParam != null && strParam.Length > 0)
        {
            string[] np = strParam.Split(':');
            if(np.Length == 2)
            {
                Transform tr = this.transform.Find(np[0]);
                if (tr == null)
                {
                    GameObject go = GameObject.Find(np[0]);
                    if(go != null)
                    {
                        tr = go.transform;
                    }
                }
                if (tr != null)
                {
                    // The comparison is exact, so only "true" shows the object; "True" or any
                    // other text hides it.
                    tr.gameObject.SetActive((np[1] == "true") ? true : false);
                }
            }
        }
    }
}
