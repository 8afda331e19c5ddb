/*
 * Sets a transform's active state, or a combined mesh's weapon visibility, to a chosen value for a
 * fixed number of physics steps and then to the opposite. Swith resolves the target, adds a
 * SwitchNodeInfo and starts it at once; FixedUpdate advances each info one step and drops finished
 * ones, and OnDisable reverts unfinished ones before clearing the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class SwitchNodeInfo
{
    public Transform ctrlNode;
    public int frameCount;
    public bool show = false;
   
    public bool isCombinedWeapon = false;
    public CombineSkinnedMeshes csm;

    int frame = 0;

    bool hasStart = false;

    bool isEnd = false;

    public SwitchNodeInfo(Transform node, int frameCount, bool show)
    {
        ctrlNode = node;
        this.frameCount = frameCount;
        this.show = show;
    }

    public SwitchNodeInfo(int frameCount, bool show, CombineSkinnedMeshes csm)
    {
        this.frameCount = frameCount;
        this.show = show;
        this.csm = csm;
        isCombinedWeapon = true;
    }

    /// <summary>
    /// Example with frameCount 3: Start runs in Swith, then four FixedUpdate steps raise frame to
    /// 1, 2, 3 and 4, and on the fourth 4 &gt; 3 calls Stop, which applies the opposite state.
    /// </summary>
    public void UpdateFixedFrame()
    {
        if (!hasStart)
        {
            Start();
        }
        if (hasStart && !isEnd)
        {
            frame++;
            if (frame > frameCount)
            {
                Stop();
            }
        }
    }

    /// <summary>
    /// The hasStart guard makes repeated calls apply the state only once and resets frame to zero.
    /// </summary>
    public void Start()
    {
        if (IsValid && !hasStart)
        {
			if(isCombinedWeapon)
			{
				csm.SetWeaponVisible(show);
			}
			else
			{
				ctrlNode.gameObject.SetActive(show);
			}
            hasStart = true;
            frame = 0;
        }
    }

    public void Stop()
    {
        if (IsValid && hasStart && !isEnd)
        {
			if(isCombinedWeapon)
			{
				csm.SetWeaponVisible(!show);
			}
			else
			{
				ctrlNode.gameObject.SetActive(!show);
			}  
            
            isEnd = true;
        }
    }

    public bool IsValid
    {
        get
        {
            return ctrlNode != null || (isCombinedWeapon && csm != null); 
        }
    }

    public bool IsEnd
    {
        get
        {
            return isEnd;
        }
    }
}

public class SwitchNode : MonoBehaviour
{
    public List<SwitchNodeInfo> infos = new List<SwitchNodeInfo>();

    public void Swith(string node, int frameCount, bool show, CombineSkinnedMeshes csm, bool usePath = true)
    {
        Transform tr = usePath ? transform.Find(node) : PocHelper.SearchFirstInChildrenByName(transform, node);

        // A missing node falls back to the weapon path only when its name contains "weapon"
        // (case-sensitive) and a CombineSkinnedMeshes is given.
        bool isWeapon = tr == null && node.Contains("weapon") && csm != null;

        if (tr == null && !isWeapon)
        {
            return;
        }

        var info = isWeapon ? new SwitchNodeInfo(frameCount, show, csm) : new SwitchNodeInfo(tr, frameCount, show);
        infos.Add(info);

        info.Start();
    }


    void FixedUpdate()
    {
        // Walking backwards lets RemoveAt drop finished entries without skipping the next one.
        for (int i = infos.Count - 1; i >= 0; i--)
        {
            infos[i].UpdateFixedFrame();
            if (infos[i].IsEnd)
                infos.RemoveAt(i);
        }
    }

    void OnDisable()
    {
        // Disabling reverts every unfinished switch, so no node is left in its temporary state.
        for (int i = infos.Count - 1; i >= 0; i--)
        {
            if (!infos[i].IsEnd)
                infos[i].Stop();
        }
        infos.Clear();
    }
}
