/*
 * On Awake, replaces the object's own SkinnedMeshRenderer with one that merges every child skinned
 * mesh into a single mesh drawn with the first child's material. Meshes and bones are collected in
 * the same child order. The child objects are then destroyed and their source meshes unloaded once
 * merged.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CombineSceneSkinnedMesh:MonoBehaviour
{
    private SkinnedMeshRenderer mSMR;

    private void Awake()
    {
        mSMR = GetComponent<SkinnedMeshRenderer>();
        // DestroyImmediate removes the renderer now, so the search below finds only children.
        if (mSMR != null)
            UnityEngine.Object.DestroyImmediate(mSMR);
        CombineToMesh ();
    }
    //将多个SkinnedMeshRender的Mesh绘制在同一张贴图上

    private void CombineToMesh()
    {
        List<CombineInstance> combineInstances = new List<CombineInstance>();
        List<Transform> boneList = new List<Transform>();//记录骨骼列表

        SkinnedMeshRenderer[] swr = GetComponentsInChildren < SkinnedMeshRenderer>();
        Material material = null;
        for (int i = 0; i < swr.Length; i++)
        {
            if (material == null)
                material = swr[i].material;

            SkinnedMeshRenderer smr = swr[i];
            CombineInstance ci = new CombineInstance();
            ci.mesh = smr.sharedMesh;
            ci.subMeshIndex = 0;
            combineInstances.Add(ci);//记录mesh
            boneList.AddRange(smr.bones);//记录骨骼
            // Destroy is deferred to frame end, so smr stays usable in the unload loop.
            UnityEngine.Object.Destroy(smr.gameObject);//删除不用的SkinnedMeshRender物体
        }



        //给组合后的物体添加SkinnedMeshRender组件
        mSMR = gameObject.AddComponent<SkinnedMeshRenderer>();
        mSMR.sharedMesh = new Mesh();
        // One merged submesh; child transforms are ignored.
        mSMR.sharedMesh.CombineMeshes(combineInstances.ToArray(), true, false);
        mSMR.bones = boneList.ToArray();
        mSMR.materials = new Material[]{material};

        for (int i = 0; i < swr.Length; i++)
        {
            SkinnedMeshRenderer smr = swr[i];
            Resources.UnloadAsset(smr.sharedMesh);
            smr.sharedMesh = null;
        }
    }
}
