/*
 * Shows floating combat text and health bars for fighters on a UI canvas. Start finds the hidden
 * templates under the Item child, precaches pooled copies, adds a bar for each existing fighter,
 * and subscribes to hurt, heal, dodge, immunity, spawn and reclaim events. Hurt, heal, dodge and
 * immunity events go through FlyWordWithInterval, which queues each word in a time-delay manager
 * so that one fighter's words are spaced at least 0.12 seconds apart. Update advances that
 * manager, and ProcessFlyword then calls FlyWord. FlyWord shows a pooled copy of the template for
 * the word's type and side, and tracks it in a list capped at maxFlyWord.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘字管理
/// </summary>
public class BattleFlyWord : MonoBehaviour
{
    private Transform redBar;
    private Transform greenBar;
    private Transform flywordBlock;  // 格挡
    private Transform flywordDodge;  // 闪避
    private Transform flywordBroken; // 破防
    private Transform flywordDot; // dot
    private Transform flywordTreatment; // 治疗
    private Transform flywordSkillWord; // 技能名称
    private Transform flywordAttackHurtLeft; // 左侧攻击伤害
    private Transform flywordSkillHurtLeft;  // 左侧技能伤害
    private Transform flywordAttackCritLeft; // 左侧攻击暴击
    private Transform flywordSkillCritLeft;  // 左侧技能暴击
    private Transform flywordAttackHurtRight; // 右侧攻击伤害
    private Transform flywordSkillHurtRight;  // 右侧技能伤害
    private Transform flywordAttackCritRight; // 右侧攻击暴击
    private Transform flywordSkillCritRight;  // 右侧技能暴击

    /// <summary>
    /// Cap on tracked pooled words. Once the list holds this many, CheckFlywordNum reclaims one
    /// before a new word is added.
    /// </summary>
    private const int maxFlyWord = 10;

    private Canvas mCanvas;
    /// <summary>
    /// Live pooled words in the order they were shown, so index 0 is the oldest. Entries leave
    /// through CheckFlywordNum or the reclaim event.
    /// </summary>
    private List<AutoReclaim> flyWordList = new List<AutoReclaim>();

    private TimeDelayManager<FlywordParam> mDelayFlywords;
    /// <summary>
    /// Keyed by fighter InstanceId; holds the time at which that fighter's most recently queued
    /// word is due to show.
    /// </summary>
    private Dictionary<int, float> mFighterLastFlywordTime = new Dictionary<int, float>();
    private const float min_flyword_interval = 0.12f;

    /// <summary>
    /// Arguments of one FlyWord call, held until its delay runs out.
    /// </summary>
    private struct FlywordParam
    {
        public Fighter fighter;
        public FlywordType flywordType;
        public string text;
        public float lifeTime;
        public UIFixWordInfo fixWordInfo;

        public FlywordParam(Fighter fighter, FlywordType flywordType, string text = null, float lifeTime = 1.5f, UIFixWordInfo fixWordInfo = null)
        {
            this.fighter = fighter;
            this.flywordType = flywordType;
            this.text = text;
            this.lifeTime = lifeTime;
            this.fixWordInfo = fixWordInfo;
        }
    }

    private void ProcessFlyword(FlywordParam param)
    {
        // The fighter may have been disposed during the delay, and in that case the word is
        // dropped.
        if (param.fighter != null && !param.fighter.IsDisposed)
        {
            FlyWord(param.fighter, param.flywordType, param.text, param.lifeTime, param.fixWordInfo);
        }
    }

	#region Unity
	private void Start()
    {
        // Created before the Item lookup, so the queue exists even when Start returns early.
        // FlyWordWithInterval returns without queueing while it is null.
        mDelayFlywords = new TimeDelayManager<FlywordParam>(ProcessFlyword);

        RectTransform rt = gameObject.GetComponent<RectTransform>();
        // Stretches this object to fill its parent with zero offsets.
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.anchoredPosition = Vector2.zero;
        rt.offsetMax = rt.offsetMin = Vector2.zero;

        var holder = transform.Find("Item");
        // Without the Item holder no templates are found and no events are subscribed, so events
        // create no bars or words.
        if (holder == null) return;
        // Hiding the holder keeps the templates themselves from being drawn.
        holder.gameObject.SetActive(false);

        redBar = holder.Find("MoveHolder/BloodBar");
        greenBar = holder.Find("MoveHolder/BloodBarGreen");

        flywordBlock = holder.Find("FlyWord/Spt_Block");
        flywordDodge = holder.Find("FlyWord/Spt_Dodge");
        flywordBroken = holder.Find("FlyWord/Spt_Stiff");
        flywordDot = holder.Find("FlyWord/Dot");
        flywordTreatment = holder.Find("FlyWord/Treatment");
        flywordSkillWord = holder.Find("FlyWord/SkillWord");
        flywordAttackHurtLeft = holder.Find("FlyWord/AttackRedWord1");
        flywordSkillHurtLeft = holder.Find("FlyWord/SkillRedWord1");
        flywordAttackCritLeft = holder.Find("FlyWord/AttackCrit1");
        flywordSkillCritLeft = holder.Find("FlyWord/SkillCrit1");
        flywordAttackHurtRight = holder.Find("FlyWord/AttackRedWord");
        flywordSkillHurtRight = holder.Find("FlyWord/SkillRedWord");
        flywordAttackCritRight = holder.Find("FlyWord/AttackCrit");
        flywordSkillCritRight = holder.Find("FlyWord/SkillCrit");
        flywordBlock = PocHelper.CreateTransformHolder(flywordBlock);
        flywordDodge = PocHelper.CreateTransformHolder(flywordDodge);
        flywordBroken = PocHelper.CreateTransformHolder(flywordBroken);
        flywordDot = PocHelper.CreateTransformHolder(flywordDot).transform;
        flywordTreatment = PocHelper.CreateTransformHolder(flywordTreatment);
        flywordSkillWord = PocHelper.CreateTransformHolder(flywordSkillWord);
        flywordAttackHurtLeft = PocHelper.CreateTransformHolder(flywordAttackHurtLeft);
        flywordSkillHurtLeft = PocHelper.CreateTransformHolder(flywordSkillHurtLeft);
        flywordAttackCritLeft = PocHelper.CreateTransformHolder(flywordAttackCritLeft);
        flywordSkillCritLeft = PocHelper.CreateTransformHolder(flywordSkillCritLeft);
        flywordAttackHurtRight = PocHelper.CreateTransformHolder(flywordAttackHurtRight);
        flywordSkillHurtRight = PocHelper.CreateTransformHolder(flywordSkillHurtRight);
        flywordAttackCritRight = PocHelper.CreateTransformHolder(flywordAttackCritRight);
        flywordSkillCritRight = PocHelper.CreateTransformHolder(flywordSkillCritRight);

        // Precache counts differ by type: 5 copies for each damage and skill word, 3 for heal and
        // dot, 2 for each crit, and 1 for block, dodge and broken.
        BattleGameObjectPool.Instance.Precache(flywordBlock.gameObject, 1);
        BattleGameObjectPool.Instance.Precache(flywordDodge.gameObject, 1);
        BattleGameObjectPool.Instance.Precache(flywordBroken.gameObject, 1);
        BattleGameObjectPool.Instance.Precache(flywordDot.gameObject, 3);
        BattleGameObjectPool.Instance.Precache(flywordTreatment.gameObject, 3);
        BattleGameObjectPool.Instance.Precache(flywordSkillWord.gameObject, 5);
        BattleGameObjectPool.Instance.Precache(flywordAttackHurtLeft.gameObject, 5);
        BattleGameObjectPool.Instance.Precache(flywordSkillHurtLeft.gameObject, 5);
        BattleGameObjectPool.Instance.Precache(flywordAttackCritLeft.gameObject, 2);
        BattleGameObjectPool.Instance.Precache(flywordSkillCritLeft.gameObject, 2);
        BattleGameObjectPool.Instance.Precache(flywordAttackHurtRight.gameObject, 5);
        BattleGameObjectPool.Instance.Precache(flywordSkillHurtRight.gameObject, 5);
        BattleGameObjectPool.Instance.Precache(flywordAttackCritRight.gameObject, 2);
        BattleGameObjectPool.Instance.Precache(flywordSkillCritRight.gameObject, 2);

        // Fighters that already exist get bars here; later ones get them through the spawn event
        // subscribed below.
        foreach (var f in BattleSystemNew.Instance.Battle.FighterMgr.Fighters) InstantBloodBar(f);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_HURT, OnFighterHurt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_HEAL, OnFighterHeal);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_DODGE, OnFighterDodge);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_IMMUNITY, OnFighterImmunity);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_SPAWN, OnFighterSpawn);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RECLAIM_GAMEOBJECT, OnReclaimFlyWord);
    }

    /// <summary>
    /// Unity calls this method, named OnDestroy, when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        // Drops tracking and unsubscribes from all six events registered in Start.
        flyWordList.Clear();
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_HURT, OnFighterHurt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_HEAL, OnFighterHeal);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_DODGE, OnFighterDodge);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_IMMUNITY, OnFighterImmunity);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_SPAWN, OnFighterSpawn);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RECLAIM_GAMEOBJECT, OnReclaimFlyWord);
        // Pending delayed words and the per-fighter timing history are dropped as well.
        if (mDelayFlywords != null) mDelayFlywords.Clear();
        mFighterLastFlywordTime.Clear();
    }

    private void OnReclaimFlyWord(CoreEvent ev)
    {
        AutoReclaim reclaim = (AutoReclaim)ev.Data;
        if (reclaim == null) return;
        // Removes the first match, searching from the newest end; objects not in the list leave it
        // unchanged. This keeps CheckFlywordNum from reclaiming an object that has already gone
        // back to the pool.
        for (int i = flyWordList.Count - 1; i >= 0; --i)
        {
            if (flyWordList[i] == reclaim)
            {
                flyWordList.RemoveAt(i);
                break;
            }
        }
    }

    private void OnFighterHurt(CoreEvent ev)
    {
        // Exceptions from the payload cast or the call are caught and logged with stack trace and
        // message, instead of being thrown out of the handler.
        try
        {
            var param = (UIEventParamFighterHurt)ev.Data;
            this.FlyWordWithInterval(param.mFighter, param.FlyType, param.mHurtVal.ToString(), 1.5f, param.mFixWordInfo);
        }
        catch (Exception ex)
        {
            Log.E("{0}, {1}", ex.StackTrace, ex.Message);
        }
    }

    private void OnFighterHeal(CoreEvent ev)
    {
        try
        {
            // The heal payload is an object array with the fighter at index 0 and the heal amount
            // at index 1.
            object[] args = ev.Data as object[];
            var fighter = args[0] as Fighter;
            this.FlyWordWithInterval(fighter, FlywordType.Treatment, args[1].ToString());
        }
        catch (Exception ex)
        {
            Log.E("{0}, {1}", ex.StackTrace, ex.Message);
        }
    }

    private void OnFighterDodge(CoreEvent ev)
    {
        try
        {
            var fighter = ev.Data as Fighter;
            this.FlyWordWithInterval(fighter, FlywordType.Dodge, null);
        }
        catch (Exception ex)
        {
            Log.E("{0}, {1}", ex.StackTrace, ex.Message);
        }
    }

    private void OnFighterImmunity(CoreEvent ev)
    {
        try
        {
            var fighter = ev.Data as Fighter;
            this.FlyWordWithInterval(fighter, FlywordType.Block, null);
        }
        catch (Exception ex)
        {
            Log.E("{0}, {1}", ex.StackTrace, ex.Message);
        }
    }

    private void OnFighterSpawn(CoreEvent ev)
    {
        var fighter = ev.Data as Fighter;
        InstantBloodBar(fighter);
    }

    public void InstantBloodBar(Fighter fighter)
    {
        // Left-side fighters get the green bar and all others the red one. If that template was
        // not found, nothing is created.
        var origin = fighter.TeamSide == FighterTeamSideState.LEFT ? greenBar : redBar;
        if (origin == null) return;
        // Bars are instantiated directly rather than taken from the pool.
        var trans = GameObject.Instantiate(origin.gameObject).transform;
        trans.SetParent(transform);
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;

        // A copy without a RectTransform gets one anchored at the parent's center.
        var rt = trans as RectTransform;
        if (rt == null)
        {
            rt = trans.gameObject.AddComponent<RectTransform>();
            rt.anchorMin = new Vector2(0.5f, 0.5f);
            rt.anchorMax = new Vector2(0.5f, 0.5f);
        }

        // add life bar component
        var bar = trans.gameObject.AddComponent<FighterLifeBar>();
        // Binds the new bar component to its fighter.
        bar.fighter = fighter;
    }

    public void FlyWordWithInterval(Fighter fighter, FlywordType flywordType, string text = null, float lifeTime = 1.5f, UIFixWordInfo fixWordInfo = null)
    {
        if (mDelayFlywords == null)
        {
            return;
        }
        
        // Worked example: if the fighter's last word is due at 10.00 and Time.time is 10.05, the
        // delay is 10.00 + 0.12 - 10.05 = 0.07 s and the stored time becomes 10.12. At Time.time
        // 11.00 the delay is 0 and the stored time becomes 11.00. A fighter with no entry starts
        // from 0, so its first word gets no delay.
        float lastTime = 0f;
        if (mFighterLastFlywordTime.ContainsKey(fighter.InstanceId))
        {
            lastTime = mFighterLastFlywordTime[fighter.InstanceId];
        }
        
        mDelayFlywords.Add(new FlywordParam(fighter, flywordType, text, lifeTime, fixWordInfo),
            Mathf.Max(lastTime + min_flyword_interval - Time.time, 0f));
        
        if (!mFighterLastFlywordTime.ContainsKey(fighter.InstanceId))
        {
            mFighterLastFlywordTime.Add(fighter.InstanceId, Mathf.Max(lastTime + min_flyword_interval, Time.time));
        }
        else
        {
            mFighterLastFlywordTime[fighter.InstanceId] = Mathf.Max(lastTime + min_flyword_interval, Time.time);
        }
    }

    public void FlyWord(Fighter fighter, FlywordType flywordType, string text = null, float lifeTime = 1.5f, UIFixWordInfo fixWordInfo = null)
    {
        // The template is picked by type and by whether the fighter is on the left side. Types
        // with no template return here without showing anything.
        var origin = GetFlyWordOrigin(flywordType, fighter.TeamSide == FighterTeamSideState.LEFT);

        if (origin == null)
        {
            return;
        }

        // Makes room before popping, so that after the Add below the list holds at most maxFlyWord
        // entries.
        CheckFlywordNum(origin);

        var go = BattleGameObjectPool.Instance.PopGameObject(origin.gameObject);
        if (go != null)
        {
            go.transform.SetParent(transform);
            go.transform.localScale = Vector3.one;
            var rt = go.transform as RectTransform;
            if (rt == null)
            {
                rt = go.AddComponent<RectTransform>();
                rt.anchorMin = new Vector2(0.5f, 0.5f);
                rt.anchorMax = new Vector2(0.5f, 0.5f);
            }
            // The popped copy receives the fighter, text and fix info it displays.
            var flyWord = go.GetComponent<FighterFlyWord>(true);
            flyWord.fighter = fighter;
            flyWord.text = text;
            flyWord.fixInfo = fixWordInfo;
            // The copy is configured with its lifetime and its template. Origin is set to the
            // template so that CheckFlywordNum can match words of the same type.
            var reclaim = go.GetComponent<AutoReclaim>(true);
            reclaim.ignoreCount = true;
            reclaim.aliveTime = lifeTime;
            reclaim.origin = origin.gameObject;
            reclaim.detachFromParent = false;
            reclaim.enabled = true;

            go.SetActive(true);

            flyWordList.Add(reclaim);
        }
    }

    private void CheckFlywordNum(Transform origin)
    {
        // Reclaims the oldest word from the same template first, so a burst of one type replaces
        // itself. If none match, the oldest word overall, at index 0, is reclaimed.
        if (flyWordList.Count >= maxFlyWord)
        {
            for (int i = 0; i < flyWordList.Count; ++i)
            {
                if (flyWordList[i].origin == origin.gameObject)
                {
                    flyWordList[i].Reclaim();
                    flyWordList.RemoveAt(i);
                    return;
                }
            }
            flyWordList[0].Reclaim();
            flyWordList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Damage and crit types have separate left and right templates. The other types share one
    /// template for both sides, and unknown types give null.
    /// </summary>
    private Transform GetFlyWordOrigin(FlywordType flywordType, bool left)
    {
        switch (flywordType)
        {
            case FlywordType.SkillCrit:
                return left ? flywordSkillCritLeft : flywordSkillCritRight;
            case FlywordType.SkillHurt:
                return left ? flywordSkillHurtLeft : flywordSkillHurtRight;
            case FlywordType.AttackCrit:
                return left ? flywordAttackCritLeft : flywordAttackCritRight;
            case FlywordType.AttackHurt:
                return left ? flywordAttackHurtLeft : flywordAttackHurtRight;
            case FlywordType.Broken:
                return flywordBroken;
            case FlywordType.Block:
                return flywordBlock;
            case FlywordType.Dodge:
                return flywordDodge;
            case FlywordType.Treatment:
                return flywordTreatment;
            case FlywordType.Dot:
                return flywordDot;
            case FlywordType.SkillWord:
                return flywordSkillWord;
            default:
                return null;
        }
    }

    public void FlySkillWord(Fighter fighter, Sprite sprite, Color color, float lifeTime)
    {
        if (flywordSkillWord == null)
        {
            return;
        }

        // Skill words are instantiated per call and removed by AutoDestory, so they are not
        // pooled, not delayed and not counted in flyWordList.
        var trans = GameObject.Instantiate(flywordSkillWord.gameObject).transform;
        trans.SetParent(transform);
        trans.localScale = Vector3.one;
        var rt = trans.GetComponent<RectTransform>();
        if (rt == null)
        {
            rt = trans.gameObject.AddComponent<RectTransform>();
        }
        rt.anchorMin = new Vector2(0.5f, 0.5f);
        rt.anchorMax = new Vector2(0.5f, 0.5f);

        // 指定 SkillWord 位置：头顶上方
        if (fighter != null)
        {
            // The anchor point sits offset.x along the fighter's forward and offset.y above its
            // position, using the avatar's blood bar offset.
            var offset = fighter.Actor.AvatarData.bloodBarPos;
            // Viewport (0.75, 0.6) becomes anchored position (320, 72) on the center-anchored
            // rect. With no BattleCamera the viewport point is zero, which places the word at
            // (-640, -360).
            var pos = BattleCamera.Instance == null ? Vector3.zero : BattleCamera.Instance.realCamera.WorldToViewportPoint(fighter.Position + fighter.Forward * offset.x + Vector3.up * offset.y);
            // 基于 1280x720 的坐标进行描述
            rt.anchoredPosition3D = new Vector3((pos.x - 0.5f) * 1280f, (pos.y - 0.5f) * 720f, 0);
        }

        // 设置时间使其自动删除自己
        var destory = rt.gameObject.AddComponent<AutoDestory>();
        destory.lifeTime = lifeTime;

        // 设置回光的颜色和技能名称贴图
        try
        {
            rt.Find("SkillWord/ImgLight").GetComponent<Image>().color = color;
            rt.Find("SkillWord/ImgSkillWordBg").GetComponent<Image>().sprite = sprite;
        }
        catch
        {
            // 技能名称特效比较独特，由于策划经常改动配表致使可能找不到组件或者其他未知错误产生。
            // 这时技能名称会不显示，此处作保护。
            UnityEngineExtends.Destroy(rt.gameObject);
            return;
        }

        // 激活，播放
        rt.gameObject.SetActive(true);
    }

    public void InitCanvas()
    {
        // Runs only once; later calls keep the Canvas already found or added.
        if (mCanvas != null) return;

        mCanvas = gameObject.GetComponent<Canvas>();
        if (mCanvas == null)
        {
            mCanvas = gameObject.AddComponent<Canvas>();
        }
        // must be drawn on top of ui root
        mCanvas.overrideSorting = true;
        // With overrideSorting on, this canvas uses its own sortingOrder of 3 instead of its
        // parent's order.
        mCanvas.sortingOrder = 3;
    }

    private void Update()
    {
        // 防止被外界修改。
        // 最近出现的问题：
        //   管理器 script 里面对该物体添加了一个 AutoDestory 的组件，没有挂 Canvas 组件，导致取 Canvas 为 null。
        if (mCanvas != null)
        {
            // Turns overrideSorting back on each frame if something has turned it off. Nothing
            // happens here until InitCanvas has run.
            if (mCanvas.overrideSorting == false)
            {
                mCanvas.overrideSorting = true;
            }
        }
        
        if (mDelayFlywords != null)
        {
            // Delayed words fire from here, through ProcessFlyword, as scaled frame time
            // accumulates.
            mDelayFlywords.Update(Time.deltaTime);
        }
    }
    #endregion
}
