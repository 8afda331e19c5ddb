/*
 * Keeps idle copies of prefabs for reuse in battle, keyed by the source object each copy came
 * from. PopGameObject returns a queued copy or instantiates a new one. ReclaimGameObject
 * deactivates a copy and queues it while the caps allow, and otherwise destroys it. DelayReclaim
 * only configures an AutoReclaim component on the copy. totalCount must move with every enqueue
 * and dequeue, and the pool object survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleGameObjectPool : MonoBehaviour
{
    private const int MAX_OBJECT_COUNT_TOTAL = 200;
    private const int MAX_OBJECT_COUNT_PER_ORIGIN = 5;

    private static BattleGameObjectPool instance;

    /// <summary>
    /// Created lazily on first access; after OnDestroy clears the field, the next access builds a
    /// fresh pool object.
    /// </summary>
    public static BattleGameObjectPool Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("BattleGameObjectPool").AddComponent<BattleGameObjectPool>();
                GameObject.DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public static bool HasInstance
    {
        get { return instance != null; }
    }

    /// <summary>
    /// Counts idle objects across all queues, not live ones, and is compared with the 200 cap when
    /// reclaiming.
    /// </summary>
    private int totalCount = 0;
    private Dictionary<GameObject, Queue<GameObject>> pool = new Dictionary<GameObject, Queue<GameObject>>();

    void OnDestroy()
    {
        Clean();
        instance = null;
    }

    public GameObject PopGameObject(GameObject origin)
    {
        if (origin == null)
        {
            return null;
        }
        if (!pool.ContainsKey(origin))
        {
            pool.Add(origin, new Queue<GameObject>());
        }
        // A dequeued object comes back inactive, since reclaiming deactivated it, while a new
        // instance keeps the origin's active state.
        if (pool[origin].Count > 0)
        {
            totalCount--;
            return pool[origin].Dequeue();
        }
        return GameObject.Instantiate(origin);
    }

    public void DelayReclaim(GameObject origin, GameObject go, bool detachFromParent = true, float delayTime = 0.1f)
    {
        var ar = go.GetComponent<AutoReclaim>();
        if (ar == null)
        {
            ar = go.AddComponent<AutoReclaim>();
        }
        ar.enabled = true;
        ar.aliveTime = delayTime;
        ar.origin = origin;
        ar.detachFromParent = detachFromParent;
    }

    public void ReclaimGameObject(AutoReclaim ar, GameObject origin, GameObject go, bool detachFromParent = true, bool ignoreCount = false)
    {
        if (origin == null)
        {
            return;
        }
        if (!pool.ContainsKey(origin))
        {
            pool.Add(origin, new Queue<GameObject>());
        }
        if (ar != null)
        {
            ar.enabled = false;
        }
        go.SetActive(false);

        // For example, with 5 copies of one origin already queued, a sixth is destroyed even
        // though the total is far below 200; ignoreCount bypasses both caps.
        if ((totalCount < MAX_OBJECT_COUNT_TOTAL && pool[origin].Count < MAX_OBJECT_COUNT_PER_ORIGIN) || ignoreCount)
        {
            if (detachFromParent)
            {
                go.transform.SetParent(transform);
            }
            pool[origin].Enqueue(go);
            totalCount++;
        }
        else
        {
            go.Destroy();
        }
    }

    public void Clean()
    {
        foreach (var kv in pool)
        {
            foreach (var go in kv.Value)
            {
                // Queued objects may have been destroyed elsewhere, so null entries are skipped.
                if (go != null)
                {
                    go.Destroy();
                }
            }
        }
        pool.Clear();
        totalCount = 0;
    }

    public void CleanByOrigin(GameObject origin)
    {
        if (pool.ContainsKey(origin))
        {
            while (pool[origin].Count > 0)
            {
                var go = pool[origin].Dequeue();
                totalCount--;
                // The origin itself is not destroyed if it was reclaimed into its own queue; the
                // key stays, holding an empty queue.
                if (go != origin)
                {
                    go.Destroy();
                }
            }
        }
    }

    private readonly List<GameObject> precacheHelpList = new List<GameObject>();

    public void Precache(GameObject origin, int cnt = 1)
    {
        if (cnt > MAX_OBJECT_COUNT_PER_ORIGIN)
        {
            cnt = MAX_OBJECT_COUNT_PER_ORIGIN;
        }
        precacheHelpList.Clear();
        // Every copy is popped before any is reclaimed, so each pop takes a different object. With
        // 3 requested and 1 already pooled, 2 are instantiated and 3 end up queued.
        for (int i = 0; i < cnt; i++)
        {
            precacheHelpList.Add(PopGameObject(origin));
        }
        for (int i = 0; i < precacheHelpList.Count; i++)
        {
            ReclaimGameObject(null, origin, precacheHelpList[i], true, false);
        }
        precacheHelpList.Clear();
    }
}
