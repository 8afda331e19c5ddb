/*
 * Wraps one skill's table data: the constructor loads its base and attribute rows, builds its
 * action frame events from the action event table sorted by frame, then derives its mutex locks
 * from the attribute row or from per-type defaults. Type ID checks classify the skill and fix its
 * costs and sequence slot, and Level scales buff rates. Precache walks the active events to gather
 * effect, sound, bullet, buff and prefab references for loading, and Dispose releases the data and
 * every event once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseSkill
{
	protected SkillData mSkillData;
	protected SkillAttributeData mSkillAttributeData;
    /// <summary>
    /// Events loaded from the action event table, ascending by actionFrame; stays null when the row
    /// or its list is missing or empty, and becomes an empty array if loading throws.
    /// </summary>
    protected SkillActionFrameEvent[] mSkillActionFrameEvents;
    /// <summary>
    /// Override set only through SetTempFrameEvents; while non-null, ActionFrameEvents returns it
    /// instead of the loaded events.
    /// </summary>
    protected SkillActionFrameEvent[] mTempSkillActionFrameEvents;
    protected int mSkillLv;
    private int mTypeId;
	
	// 技能互斥锁
	private SkillLockManager.SkillMutexLockData[] mSkillLocks;

    /// <summary>
    /// The data rows must be built first, because LoadEventsData reads Id and SkillName from
    /// mSkillData and GetSkillLocks reads skillLock from mSkillAttributeData; the level starts at
    /// 1.
    /// </summary>
    public BaseSkill(int id, int skillTypeId)
    {
        mTypeId = skillTypeId;
        mSkillLv = 1;
        
        mSkillData = new SkillData(id);
        mSkillAttributeData = new SkillAttributeData(id);
        
        LoadEventsData();
		
		GetSkillLocks();
    }
    
    public int Id
    {
    	get
    	{
    		return mSkillData.skillId;
    	}
    }

    public int Level
    {
        get
        {
            return mSkillLv;
        }
        set
        {
            // Negative levels clamp to 0, which makes IsEnabled false; fight power is flagged for
            // recalculation only in play mode and only when a local player exists.
            mSkillLv = Mathf.Max(0, value);
            if (Application.isPlaying && GameMgr.Instance.LocalPlayerInfo != null)
            {
                GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            }
        }
    }

    public SkillData SkillDataInfo
    {
    	get {
    		return mSkillData;
    	}
    }

    public SkillAttributeData SkillAttributeData
    {
        get { return mSkillAttributeData; }
    }
    
    public string SkillName
    {
    	get
    	{
    		return mSkillData.skillName;
    	}
    }

    // 是否有效
    public bool IsEnabled
    {
        get { return IsValid && Level > 0; }
    }

    public bool IsNormalAttack
    {
        get { return SkillTypeID == 0 || SkillTypeID == 1; }
    }

    public bool IsAutoSkill
    {
        get { return SkillTypeID == 2 || SkillTypeID == 3; }
    }

    public bool IsManualSkill
    {
        get { return SkillTypeID == 4 || SkillTypeID == 5; }
    }
    
	// 动作帧事件
    public SkillActionFrameEvent[] ActionFrameEvents
    {
        // Passing null to SetTempFrameEvents falls back to the loaded events.
        get { return mTempSkillActionFrameEvents != null ? mTempSkillActionFrameEvents : mSkillActionFrameEvents; }
    }
    
    public bool IsPassiveSkill
    {
    	get
    	{
    		// Both conditions must hold: initCd 0 with cd 1500 counts as passive, while cd 1000 or
    		// any nonzero initCd does not.
    		return mSkillAttributeData.initCd == 0 && mSkillAttributeData.cd > 1000;
    	}
    }
    
   // 互斥锁
	public SkillLockManager.SkillMutexLockData[] SkillLocks
	{
		get { return mSkillLocks; }
	}
    
    // 是否有效
    public bool IsValid
    {    	
    	get 
    	{
    		return mSkillData != null && mSkillAttributeData != null
    			&& mSkillData.valid && mSkillAttributeData.valid;
    	}
    }

    public int SkillTypeID
    {
        get { return mTypeId; }
    }

    public int ManaCost
    {
        // Only type 4 costs mana and only type 5 costs rage (RageCost below), so every other type
        // casts for free.
        get { return SkillTypeID == 4 ? 1000 : 0; }
    }

    public int RageCost
    {
        get { return SkillTypeID == 5 ? 3000 : 0; }
    }
    
    public int SkillSeq
    {
    	get {
        	// Maps type 4 to 0, 2 to 1, 3 to 2 and 5 to 3; normal attacks and any other type get
        	// -1.
        	if (SkillTypeID == 4)
        	{
        		return 0;
        	}
        	else if (SkillTypeID == 5)
        	{
        		return 3;
        	}
        	else if (SkillTypeID == 2)
        	{
        		return 1;
        	}
        	else if (SkillTypeID == 3)
        	{
        		return 2;
        	}
        	
    		return -1;
    	}
    }
    
    public string DamageTypeString
    {
    	get
    	{
    		// Any damage type other than physical falls through to the magic text.
    		return SkillAttributeData.damageType == Damage_Type.Attack_Type_Physic ? 
    			KeywordsMgr.T("MSG_FELLOW_SKILLINFO_PHYSIC") : 
    			KeywordsMgr.T("MSG_FELLOW_SKILLINFO_MAGIC");
    	}
    }
    
    public string TargetNumTypeString
    {
    	get
    	{
    		// Exactly one target gives the single-target text; every other count, zero included,
    		// gives the multi-target text.
    		return SkillDataInfo.maxTargetNumber == 1 ? 
    			KeywordsMgr.T("MSG_PLAYERACTOR_TARGET_SINGLE") : 
    			KeywordsMgr.T("MSG_PLAYERACTOR_TARGET_SOME");
    	}
    }

    public void ClearRunningData()
    {
        // Resets only the loaded events; a temporary event set is left untouched.
        if (mSkillActionFrameEvents != null)
        {
            for (int i = 0; i < mSkillActionFrameEvents.Length; i++)
            {
                mSkillActionFrameEvents[i].ClearRunningData();
            }
        }
    }

    /// <summary>
    /// Makes Dispose idempotent, so a second call returns at once instead of walking already
    /// cleared arrays.
    /// </summary>
    bool mbDisposed = false;

    public void Dispose()
    {
        if (mbDisposed)
            return;

        if (mSkillData != null)
        {
            // After this and the attribute release below, IsValid reports false because both
            // references are null.
            mSkillData.Dispose();
            mSkillData = null;
        }
        if (mSkillAttributeData != null)
        {
            mSkillAttributeData.Dispose();
            mSkillAttributeData = null;
        }
        if (mSkillActionFrameEvents != null)
        {
            for (int i = 0; i < mSkillActionFrameEvents.Length; i++)
            {
                if (mSkillActionFrameEvents[i] != null)
                {
                    mSkillActionFrameEvents[i].Dispose();
                    mSkillActionFrameEvents[i] = null;
                }
            }
            mSkillActionFrameEvents = null;
        }

        if (mTempSkillActionFrameEvents != null)
        {
            for (int i = 0; i < mTempSkillActionFrameEvents.Length; i++)
            {
                if (mTempSkillActionFrameEvents[i] != null)
                {
                    mTempSkillActionFrameEvents[i].Dispose();
                    mTempSkillActionFrameEvents[i] = null;
                }
            }
            mTempSkillActionFrameEvents = null;
        }
        
        mSkillLocks = null;

        mbDisposed = true;
    }

    public virtual void LvUp(int level = 1)
    {
        // Adds to the field directly, so unlike the Level setter it neither clamps at zero nor
        // flags fight power as dirty.
        mSkillLv += level;
    }

    public void Precache(bool isLogicOnly)
    {
        // Works on whichever set ActionFrameEvents returns, so a temporary set is precached in
        // place of the loaded one.
        if (ActionFrameEvents == null)
            return;

        // Each list is de-duplicated with Contains as it fills, so a resource referenced by
        // several events is requested once; ids at or below zero and empty strings are skipped.
        List<int> effectList = new List<int>();
        List<int> bulletList = new List<int>();
        List<int> buffList = new List<int>();
        List<string> soundList = new List<string>();
        List<string> prefabList = new List<string>();
        List<string> cameraActionList = new List<string>();

        foreach (SkillActionFrameEvent evt in ActionFrameEvents)
        {
            switch (evt.eventType)
            {
                case SkillActionFrameEventType.FE_PlaySound:
                    {
                        for (int i = 0; i < evt.ParamCount; i++)
                        {
                            string sound = evt.GetStr(i);
                            if (!string.IsNullOrEmpty(sound) && !soundList.Contains(sound))
                            {
                                soundList.Add(sound);
                            }
                        }
                    }
                    break;
                case SkillActionFrameEventType.FE_PlayEffect:       // 播放特效
                case SkillActionFrameEventType.FE_PlayUnscaleTimeEffect:       // 播放特效不受时间影响
                    {
                        for (int i = 0; i < evt.ParamCount; i++)
                        {
                            int effectId = (int)evt.GetN(i);
                            if (effectId > 0 && !effectList.Contains(effectId))
                            {
                                effectList.Add(effectId);
                            }
                        }
                    }
                    break;
                case SkillActionFrameEventType.FE_PlayEffectEx:     // 播放特效
                    {
                        int effectId = (int)evt.GetN("effect");
                        if (effectId > 0 && !effectList.Contains(effectId))
                        {
                            effectList.Add(effectId);
                        }
                    }
                    break;
                case SkillActionFrameEventType.FE_Attack:           // 攻击
                    {
                        // Attack events can name a bullet, hit effect, hit sound and buff at once;
                        // a null attack info contributes nothing.
                        SkillActionAttackInfo attackInfo = evt.CreateAttackInfo();
                        if (attackInfo != null)
                        {
                            if (attackInfo.bulletID > 0 && !bulletList.Contains(attackInfo.bulletID))
                            {
                                bulletList.Add(attackInfo.bulletID);
                            }
                            if (attackInfo.hitEffect > 0 && !effectList.Contains(attackInfo.hitEffect))
                            {
                                effectList.Add(attackInfo.hitEffect);
                            }
                            if (!string.IsNullOrEmpty(attackInfo.hitSound) && !soundList.Contains(attackInfo.hitSound))
                            {
                                soundList.Add(attackInfo.hitSound);
                            }
                            if (attackInfo.buffID > 0 && !buffList.Contains(attackInfo.buffID))
                            {
                                buffList.Add(attackInfo.buffID);
                            }
                        }
                    }
                    break;
                case SkillActionFrameEventType.FE_Buff:             // Buff
                    {
                        for (int i = 0; i < evt.ParamCount; i++)
                        {
                            int buffId = (int)evt.GetN(i);
                            if (buffId > 0 && !buffList.Contains(buffId))
                            {
                                buffList.Add(buffId);
                            }
                        }
                    }
                    break;
                case SkillActionFrameEventType.FE_PlayPrefab:       // 播放预设
                    {
                        for (int i = 0; i < evt.ParamCount; i++)
                        {
                            // Reads the same named parameter on every pass, so the Contains check
                            // keeps it to a single entry however many parameters the event has.
                            string prefabName = evt.GetStr("prefabname");
                            if (!string.IsNullOrEmpty(prefabName) && !prefabList.Contains(prefabName))
                            {
                                prefabList.Add(prefabName);
                            }
                        }
                    }
                    break;

                case SkillActionFrameEventType.FE_UseCameraAction:
                    {
                        int type = (int)evt.GetN("type");
                        // Only type 0 camera actions are collected, with no empty or duplicate
                        // check, and their names go to the prefab precache below.
                        if (type == 0)
                        {
                            cameraActionList.Add(evt.GetStr("name"));
                        }
                    }
                    break;

                // Weapon rotation events need no resources, and any event type without a case is
                // ignored likewise.
                case SkillActionFrameEventType.FE_Weapon_Rotate_To_Target:
                    break;

                case SkillActionFrameEventType.FE_Weapon_Restore_Rotation:
                    break;
            }
        }

        // Sounds, effects, prefabs and camera actions are loaded only when presentation is needed.
        if (!isLogicOnly)
        {
            MusicMgr.Instance.PreloadFightSound(soundList.ToArray());
            BattlePrecacheManager.Instance.PrecacheEffects(effectList.ToArray());
            BattlePrecacheManager.Instance.PrecacheMonsterPrefabGo(prefabList.ToArray());
            BattlePrecacheManager.Instance.PrecacheMonsterPrefabGo(cameraActionList.ToArray());
        }

        // Bullets and buffs are always precached, since logic depends on them; the flag tells the
        // manager whether their visuals are needed too.
        BattlePrecacheManager.Instance.PrecacheBullets(bulletList.ToArray(), !isLogicOnly);
        BattlePrecacheManager.Instance.PrecacheBuff(buffList.ToArray(), !isLogicOnly);
    }

    public void ResortEvents()
    {
        // Only the loaded events are sorted, so the null check reads them directly and a
        // temporary set alone does nothing here.
        if (mSkillActionFrameEvents == null)
            return;

        // Sorts a copy and replaces the field with a new array, ordering by actionFrame ascending
        // through the difference comparator.
        List<SkillActionFrameEvent> events = new List<SkillActionFrameEvent>(mSkillActionFrameEvents);
        Common.SortList(events, (SkillActionFrameEvent a, SkillActionFrameEvent b) => { return a.actionFrame - b.actionFrame; });
        
        mSkillActionFrameEvents = events.ToArray();
    }

    public void UpdateEventNames()
    {
        if (ActionFrameEvents == null)
            return;

        for (int i = 0; i < ActionFrameEvents.Length; i++)
        {
            // Replaces the "frame,type : params" name set during loading with the event's own
            // ToString text, on the temporary set when one is active.
            ActionFrameEvents[i].name = ActionFrameEvents[i].ToString();
        }
    }

    public float GetBuffRate(BuffData buffData)
    {
        // A zero rate means full strength and ignores level growth.
        if (buffData.rate == 0f)
        {
            return 1f;
        }

        // Grows linearly per level above 1: rate 0.5, buffRateGrow 0.1, Level 3 gives 0.5 * (1 +
        // 0.1 * 2) = 0.6; Level 1 returns the base rate.
        return buffData.rate * (1f + mSkillAttributeData.buffRateGrow * (Level - 1));
    }
    
    public void SetFrameEvents(SkillActionFrameEvent[] evts)
    {
        // Replaces the loaded events without disposing the old array and without sorting the new
        // one; ResortEvents restores frame order.
        mSkillActionFrameEvents = evts;
    }

    public void SetTempFrameEvents(SkillActionFrameEvent[] evts)
    {
        // Passing null clears the override so ActionFrameEvents returns the loaded events again.
        mTempSkillActionFrameEvents = evts;
    }
    
    private void LoadEventsData()
    {
        try
        {
            ActionEventTable actionEventRow = DataTableMgr.Instance.GetActionEventTable(Id);
            // A missing row is logged and leaves the field null, so ActionFrameEvents callers must
            // handle null.
            if (actionEventRow == null)
            {
                Log.E("skill id {0}, action event data not found!", Id);
                return;
            }

            List<ActionEventTable.ActionEventParam> eventDataList = actionEventRow.ActionEventList;
            if (eventDataList == null)
                return;

            int count = eventDataList.Count;
            if (count < 1)
                return;

            List<SkillActionFrameEvent> events = new List<SkillActionFrameEvent>(count);
            for (int i = 0; i < count; i++)
            {
                ActionEventTable.ActionEventParam evtData = eventDataList[i];

                SkillActionFrameEvent evt = new SkillActionFrameEvent(Id);
                evt.actionFrame = evtData.ActionFrame;
                evt.eventType = (SkillActionFrameEventType)evtData.EventType;
                // Display name such as "12,3 : params" built from frame, numeric event type and
                // the raw parameter text.
                evt.name = evt.actionFrame.ToString() + "," + ((int)evt.eventType).ToString() + " : " + evtData.Params;
                evt.paramerters = evtData.FrameEParams.ToArray();

                events.Add(evt);
            }

            // Events are sorted by frame here so callers can walk them in playback order.
            Common.SortList(events, (SkillActionFrameEvent a, SkillActionFrameEvent b) => { return a.actionFrame - b.actionFrame; });

            mSkillActionFrameEvents = events.ToArray();

        }
        catch (Exception ex)
        {
            Log.E("加载技能{0}的动作帧事件失败：{1}, {2}", Id, SkillName, ex.StackTrace, ex.Message);
            // An empty array, not null, marks a failed load, so later loops over the events simply
            // do nothing.
            mSkillActionFrameEvents = new SkillActionFrameEvent[0];
            return;
        }
    }
    
	private void GetSkillLocks()
	{
		// Outside play mode the locks stay null.
		if (!UnityEngine.Application.isPlaying)
			return;

		// Without a configured lock string, one default lock is built from the skill type, with
		// its level from SkillLockManager and its time from battle config.
		if (string.IsNullOrEmpty(mSkillAttributeData.skillLock))
		{
			mSkillLocks = new SkillLockManager.SkillMutexLockData[1];
			mSkillLocks[0].lockLevel = SkillLockManager.GetLockLevelBySkillType(SkillTypeID);
			
			// Types at or below 1, negative ones included, take the normal-attack time; 2 and 3
			// share the next tier, and only type 5 gets lock type 1.
			if (SkillTypeID <= 1) // 普攻
			{
				mSkillLocks[0].lockType = 0;
				mSkillLocks[0].lockTime = BattleConfig.Instance.castSkillOption.defaultSkillTypeLevelLockTime0;
			}
			else if (SkillTypeID <= 3) // 主动技
			{
				mSkillLocks[0].lockType = 0;
				mSkillLocks[0].lockTime = BattleConfig.Instance.castSkillOption.defaultSkillTypeLevelLockTime1;
			}
			else if (SkillTypeID == 4) // 技能1
			{
				mSkillLocks[0].lockType = 0;
				mSkillLocks[0].lockTime = BattleConfig.Instance.castSkillOption.defaultSkillTypeLevelLockTime2;
			}
			else if (SkillTypeID == 5) // 技能2
			{
				mSkillLocks[0].lockType = 1;
				mSkillLocks[0].lockTime = BattleConfig.Instance.castSkillOption.defaultSkillTypeLevelLockTime3;
			}
			return;
		}

		// Expects an array of [lockLevel, lockType, time] entries, one lock per entry.
		JSONObject jsonObj = new JSONObject(mSkillAttributeData.skillLock);
		if (jsonObj != null)
		{
			mSkillLocks = new SkillLockManager.SkillMutexLockData[jsonObj.Count];
			for (int i = 0; i < jsonObj.Count; i++)
			{
				mSkillLocks[i].lockLevel = (int)jsonObj[i][0].n;
				mSkillLocks[i].lockType = (int)jsonObj[i][1].n;
				// The configured time is scaled by 0.001, so 1500 becomes 1.5.
				mSkillLocks[i].lockTime = jsonObj[i][2].n * 0.001f;
			}
		}
		else
		{
			mSkillLocks = new SkillLockManager.SkillMutexLockData[0];
		}
	}


}
