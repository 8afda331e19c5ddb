/*
 * Spawns queued fighters for one team at a set of spawn transforms, at most one per spawnInterval,
 * and only while that team has fewer than maxAliveNum alive. AddWaveAndEnable pulls a wave's
 * unspawned fighters from the battle's fighter manager into a pool and tries a spawn at once, and
 * Update keeps draining the pool each frame unless a solo fighter is present. SpawnAllAt places a
 * whole wave at once in a staggered formation. DynamicSpawnInfo holds settings for dynamic
 * spawning.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class DynamicSpawnInfo
{
    public int[] ids;
    public bool randomSelect;
    public int maxTotalCount;
    public int maxAliveCount;
    public float interval;
}
public class SpawnPoint : MonoBehaviour
{
    public SpawnTeam spawnTeam = SpawnTeam.SpawnTeam_Right;
    private List<int> waves = new List<int>();
    public int maxAliveNum = 5;

    public List<Transform> spawnTransform = new List<Transform>();
    
    public int id;
    public float spawnInterval;
    private List<Fighter> fighterPool;
    private float currentSpawnInterval;
    private int spawnedCount = 0;

    private int lastSelectDynamicIdx = -1;

    // 动态刷怪的信息
    public DynamicSpawnInfo dynamicSpawnInfo;

    private int currentDynamicSpawnCount;
    private float currentDynamicInterval;

    private void Start()
    {
        GetSpawnTransform();
    }

    private void GetSpawnTransform()
    {
        // The list is filled on first use from the children, or else from this object itself, so
        // it is not empty afterwards and the modulo in ProcessSpawn cannot divide by zero.
        // ProcessSpawn calls this too, because AddWaveAndEnable may spawn before Start has run.
        if (spawnTransform.Count == 0)
        {
            for (int i = 0, count = transform.childCount; i < count; i++)
            {
                spawnTransform.Add(transform.GetChild(i));
            }
            if (spawnTransform.Count == 0)
            {
                spawnTransform.Add(this.transform);
            }
        }
    }

    public Vector3[] SpawnPositions
    {
        get
        {
            if (spawnTransform != null)
            {
                return spawnTransform.Select(a => a.position).ToArray();
            }

            return null;
        }
    }


    void Update ()
    {
	    if (BattleSystem.Instance != null)
	    {
	        if (BattleSystem.Instance.FighterMgr.SoloFighter != null)
	        {
	            return;
	        }
        }

        if (GameMgr.Instance.InStartDungeon)
        {
            ProcessSpawnSync();
        }
        else
        {
            ProcessSpawn();
        }
	}

    public void ResetSpawnPoint()
    {
        // The pool and waves are cleared and the object is disabled, so Update stops. spawnedCount
        // is kept, so the transform rotation continues from where it left off.
        fighterPool = null;
        currentSpawnInterval = 0;
        waves.Clear();
        enabled = false;
        gameObject.SetActive(false);
    }

    public IEnumerator AddWaveAndEnableSync(int wave, bool enabled)
    {
        yield return ProcessSpawnSync();
    }

    public void AddWaveAndEnable(int wave, bool enabled)
    {
        if (!waves.Contains(wave))
        {
            waves.Add(wave);
        }
        Log.D("spawn point {0}, add wave {1}", gameObject.name, wave);
        if (fighterPool == null) fighterPool = new List<Fighter>();

        var fighters = BattleSystem.Instance.FighterMgr.GetUnSpawnedFighters(wave, spawnTeam);
        fighterPool.AddRange(fighters);
        this.enabled = enabled;
        gameObject.SetActive(enabled);
        // Zeroing the interval lets the immediate ProcessSpawn below spawn the first fighter
        // without waiting.
        currentSpawnInterval = 0;

        ProcessSpawn();
    }



    public int UnSpawnedCount
    {
        get { return fighterPool == null ? 0 : fighterPool.Count; }
    }

    private IEnumerator ProcessSpawnSync()
    {
        yield break;
    }

    private void ProcessSpawn()
    {
        GetSpawnTransform();
        if (fighterPool == null) return;
        // The countdown keeps falling while the team is at its cap, so the next spawn happens as
        // soon as there is room.
        currentSpawnInterval -= Time.deltaTime;
        // With spawnInterval above 0, at most one fighter spawns per call; with 0 or less, the
        // loop spawns until the pool is empty or the cap is reached.
        while (fighterPool.Count > 0 && currentSpawnInterval <= 0)
        {
            if (spawnTeam == SpawnTeam.SpawnTeam_Left && BattleSystem.Instance.FighterMgr.LeftGroup.Count >= maxAliveNum)
            {
                break;
            }

            if (spawnTeam == SpawnTeam.SpawnTeam_Right && BattleSystem.Instance.FighterMgr.RightGroup.Count >= maxAliveNum)
            {
                break;
            }
            // Spawn transforms are used in rotation, e.g. with 3 transforms the fifth spawn
            // (spawnedCount 4) uses index 1. Fighters are taken from the end of the pool.
            var spawnTrans = spawnTransform[this.spawnedCount % spawnTransform.Count];
            var fighter = fighterPool[fighterPool.Count - 1];
            fighter.Spawn(spawnTrans.position, spawnTrans.forward);
            fighterPool.RemoveAt(fighterPool.Count - 1);
            currentSpawnInterval = spawnInterval;
            spawnedCount++;
        }
    }

    public static void SpawnAllAt(int wave, SpawnTeam team, Vector3 position, Vector3 forward)
    { 
        var unSpawnedFighter = BattleSystem.Instance.FighterMgr.GetUnSpawnedFighters(wave, team);
        int curIdx = 0;
        // Cross(up, forward) points to the right of forward. It has length 1 only when forward is
        // a horizontal unit vector; otherwise the side offsets scale with it.
        var side = Vector3.Cross(Vector3.up, forward);
        foreach (var fighter in unSpawnedFighter)
        {
            if (curIdx % 2 == 0)
            {
                // Each fighter sits 0.2 further back than the one before. Even indices go right
                // and odd ones left, and the integer division (curIdx + 1) / 2 gives side offsets
                // 0, -1, +1, -2, +2 for indices 0-4.
                var p = position - 0.2f*curIdx*forward + side*((curIdx + 1)/2);
                fighter.Spawn(p, forward);
            }
            else
            {
                var p = position - 0.2f*curIdx*forward - side*((curIdx + 1)/2);
                fighter.Spawn(p, forward);
            }
            curIdx++;
        }
    }
}
