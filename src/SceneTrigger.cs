/*
 * Box-shaped trigger that, when a fighter is inside it, queues each of its TriggerEvents on that
 * fighter's battle. TryTriggerFighter filters the fighter, tests the box and records who fired,
 * and Reset reopens the trigger. DelayTriggerEventInfo pairs an event with a wait timer that
 * starts at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelayTriggerEventInfo
{
    public TriggerEvent ev;
    public float currentWaitTime;

    public DelayTriggerEventInfo(TriggerEvent ev)
    {
        this.ev = ev;
        currentWaitTime = 0.0f;
    }
}
public class SceneTrigger : MonoBehaviour
{
    public bool leftFighterOnly = true;
    public bool repeatable;
    public TriggerEvent[] events;
    private Vector3 boxSize;
    private bool hasTriggered;
    private bool mHasInit;

    private List<Fighter> mTriggeredFighters;

    public bool HasTriggered { get { return hasTriggered; } }

    private void Init()
    {
        if (mHasInit) return;

        var box = GetComponent<BoxCollider>();
        // Box size is the collider size scaled per axis, e.g. size (2,1,4) with scale (1.5,1,0.5)
        // gives (3,1,2); without a BoxCollider a unit box is used.
        boxSize = box == null ? Vector3.one : new Vector3(box.size.x * transform.localScale.x, box.size.y * transform.localScale.y, box.size.z * transform.localScale.z);
        mTriggeredFighters = new List<Fighter>();

        mHasInit = true;
    }

    // 检查是否满足触发的条件
    public void TryTriggerFighter(Fighter fighter)
    {

        if (!mHasInit) Init();

        if (hasTriggered) return;

        // Each fighter fires at most once until Reset, even on a repeatable trigger.
        if (fighter == null || !fighter.IsSpawned || fighter.IsDisposed || mTriggeredFighters.Contains(fighter))
        {
            return;
        }

        if (leftFighterOnly && fighter.TeamSide != 0) return; // 只判定左侧角色
        if (!fighter.CheckHitBoxUnscrict(transform.position, transform.forward, boxSize))
        {
            return;
        }

        if (events != null)
        {
            for (int i = 0; i < events.Length; i++)
            {
                fighter.Battle.ArrangeTriggerEvent(events[i]);
            }
        }
        mTriggeredFighters.Add(fighter);
        // A non-repeatable trigger closes for every fighter after its first firing; for a
        // repeatable one this leaves the flag unchanged.
        hasTriggered |= !repeatable;
    }

    public void Reset()
    {
        // Init must run first because mTriggeredFighters is created there.
        if (!mHasInit) Init();

        hasTriggered = false;
        mTriggeredFighters.Clear();
    }

}
