using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 当进入或离开Animator中的状态机时加载或销毁特效，不与StateMachineBehaviour协同工作.
/// </summary>
public class StateEffectConfig : MonoBehaviour
{
    /// <summary>
    /// 自定义Struct,用于让特效看起来更具层次感.
    /// </summary>
    [System.Serializable]
    public struct StateEffectData
    {
        public string stateName;
        public GameObject effectOrigin;
        public float lifeTime;
        public int stateHash { get; set; }
        public bool destoryOnLeaveState;
        public string nodeName;//require effect attach to a node to move around
    }
    //Layer you gonna detect, WARNING:you could NOT cut layer while running!
    public int animatorLayer;
    //all the StateEffect you gonna monitor and handle.
    public StateEffectData[] stateEffects;

    private Animator animator;
    //effects freshly instantiated will stay here to handling
    List<ActiveStateEffect> activeEffects;

    int lastState;
    void Start()
    {

        animator = GetComponent<Animator>();
        UpdateStateHash();
    }

    /// <summary>
    /// 检测Animator的状态变化并处理特效，Update里执行.
    /// </summary>
    void Update()
    {
        if (null == animator)
        {
            animator = GetComponent<Animator>();
        }

        // Only the short name hash is read, so two states with the same name in different
        // sub-state machines count as one state here.
        int currentState = animator.GetCurrentAnimatorStateInfo(animatorLayer).shortNameHash;
        //if is in a state
        if (currentState != 0)
        {
            //if is in a different state
            //makesure do this once if state not change
            if (currentState != lastState)
            {

                // Leave runs before enter, so effects from the previous state are cleared before
                // the new state's effects are spawned.
                OnLeaveState(lastState);
                OnEnterState(currentState);
                //update
                lastState = currentState;
            }
        }
        UpdateActiveEffects(Time.deltaTime);
    }


    /// <summary>
    /// 当进入某个状态机时调用.
    /// </summary>
    /// <param name="stateHash">State hash.</param>
    void OnEnterState(int stateHash)
    {
        if (null == stateEffects) return;
        for (int i = 0; i < stateEffects.Length; ++i)
        {
            // Several entries may share one state hash; each matching entry spawns its own effect
            // instance.
            if (stateEffects[i].stateHash == stateHash)
            {
                //instantiate the effect
                GameObject obj = Instantiate(stateEffects[i].effectOrigin) as GameObject;
                // An empty node name attaches to this object; a name found nowhere in the
                // hierarchy yields null, and the effect is left at the scene root.
                obj.transform.SetParent(FindChildNode(transform, stateEffects[i].nodeName));
                //attach to proper node
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localEulerAngles = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                if (null == activeEffects)
                {
                    activeEffects = new List<ActiveStateEffect>();
                }
                activeEffects.Add(new ActiveStateEffect(obj, stateEffects[i].lifeTime, stateEffects[i].destoryOnLeaveState));

            }
        }
    }

    /// <summary>
    /// 离开某个状态机时调用.
    /// </summary>
    /// <param name="stateType">State type.</param>
    void OnLeaveState(int stateType)
    {
        if (null == activeEffects) return;
        for (int i = activeEffects.Count - 1; i >= 0; --i)
        {
            // Every matching active effect is destroyed on any state change, whatever state
            // spawned it; a lifetime of exactly zero also ends at the next state change.
            if (activeEffects[i].destoryOnLeaveState || activeEffects[i].maxTime == 0f)
            {
                activeEffects[i].effect.Destroy();
                activeEffects.RemoveAt(i);
            }

        }
    }

    /// <summary>
    /// 存储active effetc,检查其所存活时间,inputa deltaTime.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    void UpdateActiveEffects(float deltaTime)
    {
        if (null == activeEffects) return;
        for (int i = activeEffects.Count - 1; i >= 0; --i)
        {
            // A negative lifetime never expires by time and is only destroyed on leaving a state
            // (if flagged) or on disable.
            if (activeEffects[i].maxTime > 0f)
            {
                activeEffects[i].time += deltaTime;
                // Example: lifeTime 1.5 at 60 fps ends on roughly the 90th frame after spawning.
                if (activeEffects[i].time >= activeEffects[i].maxTime)
                {
                    activeEffects[i].effect.Destroy();
                    activeEffects.RemoveAt(i);
                }
            }

        }
    }

    /// <summary>
    /// 更新hash，why not just compare string? may cost more because it cast strx
    /// </summary>
    void UpdateStateHash()
    {
        if (null == stateEffects) return;
        for (int i = 0; i < stateEffects.Length; ++i)
        {
            // Hashes are only computed in Start, so state names changed at runtime are not picked
            // up.
            stateEffects[i].stateHash = Animator.StringToHash(stateEffects[i].stateName);
        }
    }

    /// <summary>
    /// when disable,destory effect
    /// disable 时释放特效
    /// </summary>
    void OnDisable()
    {
        if (null == activeEffects) return;
        for (int i = activeEffects.Count - 1; i >= 0; --i)
        {
            activeEffects[i].effect.Destroy();
            activeEffects.RemoveAt(i);
        }
    }

    /// <summary>
    /// 找到特效从属节点.
    /// </summary>
    /// <returns>The child node.</returns>
    /// <param name="t">T.</param>
    /// <param name="nodeName">Node name.</param>
    Transform FindChildNode(Transform t, string nodeName)
    {
        // Depth-first and pre-order: this node is checked before any child, and the first match
        // wins when names repeat.
        if (string.IsNullOrEmpty(nodeName) || t.name.CompareTo(nodeName) == 0)
        {
            return t;
        }
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform res = FindChildNode(t.GetChild(i), nodeName);
            if (res != null) return res;
        }
        return null;
    }

    private class ActiveStateEffect
    {
        public GameObject effect;
        public float time;
        public float maxTime;
        public bool destoryOnLeaveState;

        public ActiveStateEffect(GameObject effect, float maxTime, bool destoryOnLeaveState)
        {
            this.effect = effect;
            this.maxTime = maxTime;
            this.destoryOnLeaveState = destoryOnLeaveState;
        }
    }
}
