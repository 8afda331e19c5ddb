/*
 * Keeps every playing effect in one map from instance ID to Effect, plus two indexes from owner
 * and target transforms to effect ID to instance IDs, so effects can be capped, paused, hidden or
 * disposed per fighter. PlayEffect evicts the oldest copy once a cap is reached, builds the effect
 * from precached data, plays it and records it in all three maps. Most removal calls only dispose
 * effects. Update must be called each frame: it advances live effects, and it is where disposed
 * ones leave the maps. Clear drops everything at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using Vector3 = UnityEngine.Vector3;


public class EffectManager
{
    /// <summary>
    /// At most this many copies of one effect ID may be listed per owner before the oldest is
    /// disposed to make room. The target cap below works the same way.
    /// </summary>
    private const int MAX_OWN_SAME_EFFECT_COUNT = 15;
    private const int MAX_TARGET_SAME_EFFECT_COUNT = 15;
    /// <summary>
    /// Created lazily by Instance and set back to null by Dispose.
    /// </summary>
    private static EffectManager mInstance;
    /// <summary>
    /// Every listed effect, keyed by InstanceID; an entry can already be disposed until the next
    /// Update removes it.
    /// </summary>
    private readonly Dictionary<int, Effect> mEffectMap = new Dictionary<int, Effect>();

    /// <summary>
    /// Owner transform to effect ID to instance IDs in the order they were played, so index 0 is
    /// the oldest copy.
    /// </summary>
    private Dictionary<Transform, Dictionary<int, List<int>>> mOwnerEffectMap = new Dictionary<Transform, Dictionary<int, List<int>>>();

    /// <summary>
    /// Same layout as the owner index, keyed by the target transform instead.
    /// </summary>
    private Dictionary<Transform, Dictionary<int, List<int>>> mTargetEffectMap = new Dictionary<Transform, Dictionary<int, List<int>>>();

    /// <summary>
    /// Reused buffer of instance IDs found disposed during Update; emptied at the end of each
    /// Update.
    /// </summary>
    private List<int> mRemoveList = new List<int>(50);

	public static EffectManager Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new EffectManager();
			}

			return mInstance;
		}
	}

	/// <summary>
	/// Works in two passes because removing from mEffectMap while enumerating it would make the
	/// enumerator throw on the next MoveNext.
	/// </summary>
	public void Update(float deltaTime)
	{
        using (Dictionary<int, Effect>.Enumerator e = mEffectMap.GetEnumerator())
        {
            while (e.MoveNext())
            {
                KeyValuePair<int, Effect> kv = e.Current;
                // An effect disposed during this loop after it has already been visited is only
                // collected on the next call.
                if (kv.Value.IsDisposed)
                {
                    mRemoveList.Add(e.Current.Key);
                    continue;
                }
                e.Current.Value.Update(deltaTime);
            }
        }

        for (int i = 0; i < mRemoveList.Count; ++i)
        {
            Effect eft = mEffectMap[mRemoveList[i]];
            if (eft.OwnerTransform != null)
            {
                // Remove is a no-op when RemoveOneEffectByOwnerID has already taken this ID off
                // the owner list.
                mOwnerEffectMap[eft.OwnerTransform][eft.EffectID].Remove(eft.InstanceID);
            }

            if (eft.TargetTransform != null)
            {
                mTargetEffectMap[eft.TargetTransform][eft.EffectID].Remove(eft.InstanceID);
            }

            mEffectMap.Remove(mRemoveList[i]);
        }

        mRemoveList.Clear();
    }

    /// <summary>
    /// Disposes every effect and empties all three maps at once, without waiting for Update to
    /// unlist them.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < mEffectMap.Count; ++i)
        {
            mEffectMap.ElementAt(i).Value.Dispose();
        }
        mEffectMap.Clear();
        mOwnerEffectMap.Clear();
        mTargetEffectMap.Clear();
    }

    /// <summary>
    /// Pauses every effect owned by the fighter's controller transform. It does nothing when the
    /// fighter has no controller or owns no effects. ResumeEffectOfOwnerFighter walks the same
    /// lists to undo it.
    /// </summary>
    public void PauseEffectOfOwnerFighter(Fighter fighter)
    {
        if (fighter.Ctrl == null)
        {
            return;
        }

        if (mOwnerEffectMap.ContainsKey(fighter.Ctrl.transform))
        {
            Dictionary<int, List<int>> target = mOwnerEffectMap[fighter.Ctrl.transform];
            for (int i = 0; i < target.Count; ++i)
            {
                KeyValuePair<int, List<int>> pair = target.ElementAt(i);
                for (int j = 0; j < pair.Value.Count; ++j)
                {
                    mEffectMap[pair.Value[j]].Pause();
                }
            }
        }
    }

    public void ResumeEffectOfOwnerFighter(Fighter fighter)
    {
        if (fighter.Ctrl == null)
        {
            return;
        }

        if (mOwnerEffectMap.ContainsKey(fighter.Ctrl.transform))
        {
            Dictionary<int, List<int>> target = mOwnerEffectMap[fighter.Ctrl.transform];
            for (int i = 0; i < target.Count; ++i)
            {
                KeyValuePair<int, List<int>> pair = target.ElementAt(i);
                for (int j = 0; j < pair.Value.Count; ++j)
                {
                    mEffectMap[pair.Value[j]].ResumeFromPause();
                }
            }
        }
    }

    /// <summary>
    /// Only pauses each listed copy of this effect ID for the owner; nothing is disposed or
    /// unlisted, so the copies still count toward the cap.
    /// </summary>
    public void RemoveEffectByOwnerID(Transform t, int id)
    {
        if (mOwnerEffectMap.ContainsKey(t))
        {
            Dictionary<int, List<int>> target = mOwnerEffectMap[t];
            if (target.ContainsKey(id))
            {
                List<int> list = target[id];
                for (int i = 0; i < list.Count; ++i)
                {
                    mEffectMap[list[i]].Pause();
                }
            }
        }
    }
    /// <summary>
    /// Disposes the oldest copy, at index 0. PlayEffect uses this when the per-owner cap is reached.
    /// </summary>
    public void RemoveOneEffectByOwnerID(Transform t, int id)
    {
        if (mOwnerEffectMap.ContainsKey(t))
        {
            Dictionary<int, List<int>> target = mOwnerEffectMap[t];
            if (target.ContainsKey(id))
            {
                if (target[id].Count > 0)
                {
                    mEffectMap[target[id][0]].Dispose();
                    // Taken off the owner list right away, so the next cap check sees one fewer;
                    // the target list keeps the ID until Update sees the effect disposed.
                    target[id].RemoveAt(0);
                }
            }
        }
    }

    /// <summary>
    /// Target-side twin of RemoveOneEffectByOwnerID, called by PlayEffect when the per-target cap
    /// is reached.
    /// </summary>
    public void RemoveOneEffectByTargetID(Transform t, int id)
    {
        if (mTargetEffectMap.ContainsKey(t))
        {
            Dictionary<int, List<int>> target = mTargetEffectMap[t];
            if (target.ContainsKey(id))
            {
                if (target[id].Count > 0)
                {
                    mEffectMap[target[id][0]].Dispose();
                    // The owner list keeps this ID until Update sees the effect disposed.
                    target[id].RemoveAt(0);
                }
            }
        }
    }

	/// <summary>
	/// Disposes every effect owned by the fighter's controller transform but leaves the lists as
	/// they are. Update removes the disposed entries on its next call, and until then they still
	/// count toward the caps.
	/// </summary>
	public void RemoveEffectByOwnerFighter(Fighter fighter)
	{
		if (fighter.Ctrl == null)
		{
			return;
		}
		
		if (mOwnerEffectMap.ContainsKey(fighter.Ctrl.transform))
		{
			Dictionary<int, List<int>> target = mOwnerEffectMap[fighter.Ctrl.transform];
			for (int i = 0; i < target.Count; ++i)
			{
				KeyValuePair<int, List<int>> pair = target.ElementAt(i);
				for (int j = 0; j < pair.Value.Count; ++j)
				{
					mEffectMap[pair.Value[j]].Dispose();
				}
			}
		}
	}

    /// <summary>
    /// Hands back an object popped from BattlePrecacheManager for the given asset name.
    /// </summary>
    public GameObject CreateEffectGo(string effectName)
    {
        return BattlePrecacheManager.Instance.PopAssetGo(effectName);
    }

    /// <summary>
    /// Returns 0 when the owner or the effect ID has no list yet.
    /// </summary>
    private int GetOwnerEffectCount(Transform t, int id)
    {
        if (mOwnerEffectMap.ContainsKey(t) && mOwnerEffectMap[t].ContainsKey(id))
        {
            return mOwnerEffectMap[t][id].Count;
        }
        return 0;
    }

    private int GetTargetEffectCount(Transform t, int id)
    {
        if (mTargetEffectMap.ContainsKey(t) && mTargetEffectMap[t].ContainsKey(id))
        {
            return mTargetEffectMap[t][id].Count;
        }
        return 0;
    }

    /// <summary>
    /// Turns each fighter into its controller transform, or null when the fighter or its controller
    /// is missing, then defers to the Transform overload.
    /// </summary>
    public int PlayEffect(int effectId, Fighter owner, Fighter target, Bullet bullet = null, bool ignoreTimescale = false, bool fixFloor = false, int lookType = 0, bool mirrorable = true, string forceLayer = "")
    {
        return PlayEffect(effectId, owner == null || owner.Ctrl == null ? null : owner.Ctrl.transform, target == null || target.Ctrl == null ? null : target.Ctrl.transform, bullet == null || bullet.Ctrl == null ? null : bullet.Ctrl.transform, ignoreTimescale, fixFloor, lookType, mirrorable, forceLayer);
    }

    public int PlayEffect(int effectId, Transform ownerTransform, Transform targetTransform, Transform bulletTransform = null, bool ignoreTimescale = false, bool fixFloor = false, int lookType = 0, bool mirrorable = true, string forceLayer = "")
    {
        // The cap is checked before the new effect is created. For example, with 15 copies already
        // present the oldest is disposed and a 16th is still added.
        if(ownerTransform != null)
        {
            if (GetOwnerEffectCount(ownerTransform, effectId) >= MAX_OWN_SAME_EFFECT_COUNT)
            {
                RemoveOneEffectByOwnerID(ownerTransform, effectId);
            }
        }
        if (targetTransform != null)
        {
            if (GetTargetEffectCount(targetTransform, effectId) >= MAX_TARGET_SAME_EFFECT_COUNT)
            {
                RemoveOneEffectByTargetID(targetTransform, effectId);
            }
        }
        Effect effect = PopEffect(effectId);
        // Returns -1 when no data is precached for the ID or the built effect is not valid; any
        // eviction above has already taken place by then.
        if (effect == null || !effect.Valid)
        {
            return -1;
        }
        // Played before it is listed, so an exception thrown in Play leaves all three maps
        // unchanged.
        effect.Play(ownerTransform, targetTransform, bulletTransform, ignoreTimescale, fixFloor, lookType, mirrorable, forceLayer);

        // Dictionary.Add throws if another listed effect has the same InstanceID, so instance IDs
        // must be unique.
        mEffectMap.Add(effect.InstanceID, effect);

        if (ownerTransform != null)
        {
            // The inner dictionary and the list are created on first use for this owner and effect
            // ID.
            if (!mOwnerEffectMap.ContainsKey(ownerTransform))
            {
                mOwnerEffectMap.Add(ownerTransform, new Dictionary<int, List<int>>());
            }
            if (!mOwnerEffectMap[ownerTransform].ContainsKey(effect.EffectID))
            {
                mOwnerEffectMap[ownerTransform].Add(effect.EffectID, new List<int>());
            }
            mOwnerEffectMap[ownerTransform][effect.EffectID].Add(effect.InstanceID);
        }
		
		if (targetTransform != null)
		{
			if (!mTargetEffectMap.ContainsKey(targetTransform))
			{
				mTargetEffectMap.Add(targetTransform, new Dictionary<int, List<int>>());
			}
			if (!mTargetEffectMap[targetTransform].ContainsKey(effect.EffectID))
			{
				mTargetEffectMap[targetTransform].Add(effect.EffectID, new List<int>());
			}
			mTargetEffectMap[targetTransform][effect.EffectID].Add(effect.InstanceID);
		}
        // This instance ID is the handle that RemoveEffectByInstanceID and the hide calls take.
        return effect.InstanceID;
    }

	/// <summary>
	/// Disposes every listed effect with this effect ID, across all owners and targets; the entries
	/// leave the maps on the next Update.
	/// </summary>
	public void RemoveEffectByID(int effectID)
	{
        for (int i = 0; i < mEffectMap.Count; ++i)
        {
            KeyValuePair<int, Effect> kv = mEffectMap.ElementAt(i);
            if (kv.Value.EffectID == effectID)
            {
                mEffectMap.ElementAt(i).Value.Dispose();
            }
        }
	}

	public void RemoveAllEffect()
	{
        Clear();
	}

    /// <summary>
    /// Builds a new Effect around data popped from BattlePrecacheManager; returns null when there
    /// is none.
    /// </summary>
    private Effect PopEffect(int effectId)
    {
        EffectData data = BattlePrecacheManager.Instance.PopEffectData(effectId, true);
        if (data == null)
            return null;

        return new Effect(data);
    }

    /// <summary>
    /// Unknown IDs are ignored. With selfOnly set, effects that IsEffectSelf judges to be on their
    /// own fighter are kept. Disposal here only marks the effect; Update unlists it.
    /// </summary>
    public void RemoveEffectByInstanceID(int instanceID, bool selfOnly = false)
    {
        if (mEffectMap.ContainsKey(instanceID))
        {
            var eft = mEffectMap[instanceID];
            if (selfOnly && IsEffectSelf(eft))
            {
                return;
            }
            eft.Dispose();
        }
    }

    /// <summary>
    /// A self follow type decides at once. Only when FollowType holds its default value does the
    /// target type decide, so a default follow type with Effect_Target_Self_Floor counts as self.
    /// </summary>
    private bool IsEffectSelf(Effect eft)
    {
        if (eft.FollowType == EffectFollowType.Effect_Follow_Self || eft.FollowType == EffectFollowType.Effect_Follow_Self_Bloodbar)
        {
            return true;
        }
        if (eft.FollowType == default(EffectFollowType))
        {
            return eft.TargetType == EffectTargetType.Effect_Target_Self || eft.TargetType == EffectTargetType.Effect_Target_Self_Floor;
        }
        return false;
    }

	/// <summary>
	/// Event-handler form of RemoveAllEffect; the event argument is ignored.
	/// </summary>
	private void RemoveAllEffect(CoreEvent e)
	{
		RemoveAllEffect();
	}

    /// <summary>
    /// Clears all effects and drops the singleton, so the next Instance access builds a new
    /// manager.
    /// </summary>
    private void Dispose()
    {
        Clear();
        mInstance = null;
    }

    /// <summary>
    /// Collects every CommonEffectID value plus the battle config's skill-start and hit-fly effect
    /// IDs, then precaches them all in one call.
    /// </summary>
    public void PreloadCommonEffects()
    {
        var effectIds = new List<int>();

        foreach (CommonEffectID e in System.Enum.GetValues(typeof(CommonEffectID)))
        {
            effectIds.Add((int)e);
        }

        // Each configured ID is added only when positive, and the first three are also skipped
        // when already listed. Without a BattleConfig instance, only the enum values are
        // precached.
        if (BattleConfig.Instance != null)
        {
            if (BattleConfig.Instance.castSkillOption.manualSkillStartEffect > 0 && !effectIds.Contains(BattleConfig.Instance.castSkillOption.manualSkillStartEffect))
            {
                effectIds.Add(BattleConfig.Instance.castSkillOption.manualSkillStartEffect);
            }
            if (BattleConfig.Instance.castSkillOption.ultraSkillStartEffect > 0 && !effectIds.Contains(BattleConfig.Instance.castSkillOption.ultraSkillStartEffect))
            {
                effectIds.Add(BattleConfig.Instance.castSkillOption.ultraSkillStartEffect);
            }
            if (BattleConfig.Instance.hitFlyEffect > 0 && !effectIds.Contains(BattleConfig.Instance.hitFlyEffect))
            {
                effectIds.Add(BattleConfig.Instance.hitFlyEffect);
            }
            if (BattleConfig.Instance.hitFlyImpulseEffect > 0)
            {
                effectIds.Add(BattleConfig.Instance.hitFlyImpulseEffect);
            }
        }

        BattlePrecacheManager.Instance.PrecacheEffects(effectIds.ToArray());
    }

    /// <summary>
    /// Precaches the effect first and plays it from the completion callback, using the ID the
    /// callback receives; the resulting instance ID is not returned to the caller.
    /// </summary>
    public void PlayUnloadEffect(int effectid, Transform selfTransform = null, Transform targetTransform = null, Transform bulletTransform = null, bool ignoreTimescale = false, bool fixFloor = false, int lookType = 0, bool mirrorable = true, string forceLayer = "")
    {

        BattlePrecacheManager.Instance.PrecacheEffect(effectid, (id) => 
        {
           PlayEffect(id, selfTransform, targetTransform, bulletTransform, ignoreTimescale, fixFloor, lookType, mirrorable, forceLayer);
        });
    }

    /// <summary>
    /// Unknown instance IDs are ignored; UnHideEffectByInstanceId undoes this.
    /// </summary>
    public void HideEffectByInstanceId(int instanceid)
    {
        if (mEffectMap.ContainsKey(instanceid))
        {
            mEffectMap[instanceid].Hide();
        }
    }

    public void UnHideEffectByInstanceId(int instanceid)
    {
        if (mEffectMap.ContainsKey(instanceid))
        {
            mEffectMap[instanceid].UnHide();
        }
    }

    /// <summary>
    /// Hides only effects whose running option has hideOnUltraSkill set. OnFullScreenEffectEnd
    /// unhides the same set. Effects started after this call are not hidden by it.
    /// </summary>
    public void OnFullScreenEffectStart()
    {
        foreach (var eft in mEffectMap.Values)
        {
            if (eft.RunningOption != null && eft.RunningOption.hideOnUltraSkill)
            {
                eft.Hide();
            }
        }
    }

    public void OnFullScreenEffectEnd()
    {
        foreach (var eft in mEffectMap.Values)
        {
            if (eft.RunningOption != null && eft.RunningOption.hideOnUltraSkill)
            {
                eft.UnHide();
            }
        }
    }
}
