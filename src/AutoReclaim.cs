/*
 * Returns its GameObject to BattleGameObjectPool after it has stayed enabled longer than
 * aliveTime, and dispatches a reclaim event when it does. Reclaim returns the object at once
 * without the event.
 */
using UnityEngine;

//自动返回
public class AutoReclaim : MonoBehaviour
{
    public float aliveTime;
    private float liveTime = 0;
    public GameObject origin;
    public bool detachFromParent;
    public bool ignoreCount = false;
    /// <summary>
    /// Resetting the timer here gives a pooled object a full lifetime each time it is reused.
    /// </summary>
    void OnEnable()
    {
        liveTime = 0;
    }
    void Update()
    {
        if (liveTime > aliveTime)
        {
            BattleGameObjectPool.Instance.ReclaimGameObject(this, origin, gameObject, detachFromParent, ignoreCount);
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RECLAIM_GAMEOBJECT, this));
        }
        else
        {
            liveTime += Time.deltaTime;
        }
    }

    public void Reclaim()
    {
        BattleGameObjectPool.Instance.ReclaimGameObject(this, origin, gameObject, detachFromParent, ignoreCount);
    }
}
