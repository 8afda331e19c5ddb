/*
 * Acts as the scene-side view of a Fighter. It loads the avatar prefab asynchronously as a child
 * named "avatar" and turns the fighter's lifecycle and combat callbacks (spawn, relive, death,
 * hits, buffs, skills, disposal) into effects, sounds, shadows and EventMgr events. Fighter must
 * be assigned before Start runs, because Load returns early while it is null and Update
 * dereferences it without a check. Mirroring is deferred: IsMirror only marks a dirty flag, and
 * Update applies the flip to the avatar's local scale once the combined mesh exists. A flag pairs
 * AttachStartEffect with RemoveStartEffect across spawn, load, relive and death.
 */
using System;
using System.Collections;
using UnityEngine;

public class FighterGoCtrl : MonoBehaviour
{
    /// <summary>
    /// The logical fighter this view follows; Update and most callbacks read it without a null
    /// check, so it has to be set right after the component is added.
    /// </summary>
    public Fighter Fighter { get; set; }
    /// <summary>
    /// Looked up on the avatar on every access rather than cached, so it is null until
    /// OnAvatarLoaded has stored an avatar.
    /// </summary>
    public Animator Animator
    {
        get
        {
            return mAvatarObject == null ? null : mAvatarObject.GetComponent<Animator>();
        }
    }
    /// <summary>
    /// Load sets loading, and OnAvatarLoaded clears it and sets loaded even when the prefab came
    /// back null; together the two flags stop a second load from starting while one is pending or
    /// done.
    /// </summary>
    public bool IsLoading { get { return mIsLoading; } }
    public bool IsLoaded { get { return mIsLoaded; } }
    /// <summary>
    /// Falls back to a zero-size box at this object's position while no avatar controller exists.
    /// </summary>
    public Bounds Bound
    {
        get
        {
            if (mAvatarController == null) return new Bounds(transform.position, Vector3.zero);
            return mAvatarController.Bound;
        }
    }
    /// <summary>
    /// Reads false while no avatar exists, and the setter then has no effect, which is why
    /// OnAvatarLoaded applies visibility again from Fighter.IsSpawned; the setter acts only on a
    /// real change, so OnVisibleChanged fires once per transition.
    /// </summary>
    public bool IsVisible
    {
        get { return mAvatarObject != null && mAvatarObject.activeInHierarchy; }
        set
        {
            if (mAvatarObject != null && mAvatarObject.activeInHierarchy != value)
            {
                mAvatarObject.SetActive(value);
                OnVisibleChanged();
            }
        }
    }

    /// <summary>
    /// Only records the request and sets the dirty flag; UpdateMirror applies it during a later
    /// visible Update.
    /// </summary>
    public bool IsMirror
    {
        get { return mIsMirror; }
        set
        {
            if (mIsMirror != value)
            {
                mIsMirror = value;
                mIsMirrorDirty = true;
            }
        }
    }


    /// <summary>
    /// A hit sound equal to this marker plays nothing, whereas an empty hit sound plays the common
    /// bullet or knife sound.
    /// </summary>
    private const string no_hit_sound = "none";

    private GameObject mAvatarObject;
    private AvatarController mAvatarController;

    private bool mIsMirror;
    private bool mIsMirrorDirty;
    /// <summary>
    /// Set by AttachStartEffect and cleared by RemoveStartEffect, so init effects are not played
    /// twice or removed when never played.
    /// </summary>
    private bool mStartEffectAttached;

    private bool mIsLoading;
    private bool mIsLoaded;

    /// <summary>
    /// These hit-feedback components are added to the avatar lazily on the first damaging hit and
    /// reused afterwards.
    /// </summary>
    private BeHitColorChange mBeHitColorChange;
    private Shake mBeHitShake;

    private FighterScaleInfo mFighterScaleInfo;

    /// <summary>
    /// Incremented on each hit that has no effect id, so such hits alternate between two common
    /// effects.
    /// </summary>
    private int mHitCommonEffectFlag;

    /// <summary>
    /// Start runs after AddComponent has returned, so Fighter can be assigned first; if it is still
    /// null here Load does nothing and nothing in this class retries it.
    /// </summary>
    private void Start()
    {
        Load();
    }

    /// <summary>
    /// OnEnable fires during AddComponent, before Fighter can be assigned, hence the null check.
    /// </summary>
    private void OnEnable()
    {
        // 强制同步transform
        if (Fighter != null) Fighter.ForceSync(transform);
    }

    /// <summary>
    /// Tells the fighter its view is going away, then drops the fighter and every cached component
    /// reference.
    /// </summary>
    private void OnDestroy()
    {
        if (Fighter != null) Fighter.OnGoDestroy();
        Fighter = null;

        mAvatarObject = null;
        mAvatarController = null;
        mBeHitColorChange = null;
        mBeHitShake = null;
        mFighterScaleInfo = null;
    }

    private void Update()
    {
        // Nothing is synced for fighters not yet spawned or already disposed; while the avatar is
        // hidden the transform copy, layer check and mirror update all wait.
        if (!Fighter.IsSpawned || Fighter.IsDisposed) return;
        if (!IsVisible) return;
        Fighter.UpdateTransform(transform);
        // 定帧期间可能会由于换装备导致layer被重置为默认layer, 所以update监测下
        if (mAvatarObject != null && mAvatarObject.layer != Fighter.Layer)
        {
            Common.SetGameObjectLayer(mAvatarObject, Fighter.Layer);
        }
        UpdateMirror();
    }

    #region 状态回调
    /// <summary>
    /// Visibility is switched on before the ultra-caster early return, so an ultra caster is shown
    /// but gets no start effect, shadow, boss effect or spawn event.
    /// </summary>
    public void OnSpawned()
    {
        IsVisible = true;

        //释放绝招角色特殊处理
        if (Fighter.IsUltraCaster) return;

        AttachStartEffect();
        // Passes a material and the "Background" layer to the simple shadow; OnRelive calls
        // ShowShadow with neither, so the component keeps the values set here.
        ShowShadow(BattleConfig.Instance.fighterShadowMaterial, "Background");

        // This boss check keys on Fighter.NpcId and plays its effect with no owner transform,
        // while AttachStartEffect makes a similar check on Actor.NPCID and attaches a different
        // effect to this transform.
        if (Fighter.NpcId > 0)
        {
            var dungeon = Fighter.Battle.Dungeon;
            // Dungeon may be null, so it is checked before use.
            if ( dungeon != null && dungeon.ShowEnemyBoss != null && dungeon.ShowEnemyBoss.Contains(Fighter.NpcId))
            {
                //播放怪物Boss出场特效
                EffectManager.Instance.PlayEffect(2417, (Transform)null, null, null);
            }
        }

        

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_SPAWN, Fighter));
    }

    /// <summary>
    /// Re-attaches what OnDie removed; it does not touch IsVisible.
    /// </summary>
    public void OnRelive()
    {
        AttachStartEffect();
        ShowShadow();
        
        //equal player Cloth_get_up
        EffectManager.Instance.PlayEffect(2312, Fighter, Fighter, null);

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_RELIVE, Fighter));
    }

    /// <summary>
    /// Undoes the start effects and simple shadow from spawn or relive; the avatar itself stays
    /// visible.
    /// </summary>
    public void OnDie()
    {
        RemoveStartEffect();
        HideShadow();
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_DIE, Fighter));
    }


    public void OnLifeChanged()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_LIFE_CHANGED, Fighter));
    }

    public void OnManaChanged()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_MANA_CHANGED, Fighter));
    }

    public void OnKillEnemy()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_KILL_ENEMY, Fighter));
    }

    public void OnRageChanged(int diff)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_RAGE_CHANGED, Fighter, diff));
    }

    /// <summary>
    /// Only team side 0 raises this event, and the event carries the amount, type and skill name
    /// but not the fighter.
    /// </summary>
    public void NotifyAddRage(int val, AddRageType type, string skillName = null)
    {
        if (Fighter.TeamSide == 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_ADD_RAGE, val, (int)type, skillName));
        }
    }

    /// <summary>
    /// Cases are tried in order: immunity, dodge, positive damage, then negative damage as healing.
    /// Zero damage with neither flag dispatches nothing. A heal is sent as the negated rounded
    /// value: Damage -7.6 rounds to -8, which gives a heal of 8.
    /// </summary>
    public void OnBeHit(SkillHitFighterInfo hitInfo)
    {
        if (hitInfo.IsImmunity)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_IMMUNITY, Fighter));
        }
        else if (hitInfo.IsDodge)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_DODGE, Fighter));
        }
        else if (hitInfo.Damage > 0f)
        {
            // Feedback runs before the hurt event: hit effect, sound (bullet default when bulletID
            // is positive), colour flash, then shake.
            DoBeHitEffect(hitInfo.AttackInfo.hitEffect, hitInfo.Caster);
            DoBeHitSound(hitInfo.AttackInfo.hitSound, hitInfo.AttackInfo.bulletID > 0);
            DoBeHitColor();
            DoBeHitShake();

            // Mathf.Round rounds halves to the even number, so a Damage of 12.5 is shown as 12 and
            // 13.5 as 14; the fixed word position is built only when FixHurtWordEvent exists.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_HURT, new UIEventParamFighterHurt(
                Fighter,
                (int)Mathf.Round(hitInfo.Damage),
                hitInfo.IsCrit, hitInfo.AttackInfo.skill.SkillTypeID,
                hitInfo.FixHurtWordEvent == null
                    ? null
                    : new UIFixWordInfo((int)hitInfo.FixHurtWordEvent.GetN("x"), (int)hitInfo.FixHurtWordEvent.GetN("y"), (int)hitInfo.FixHurtWordEvent.GetN("randomx"), (int)hitInfo.FixHurtWordEvent.GetN("randomy")))));

            // 吸血
            if (hitInfo.Absorb > 0f && hitInfo.Caster != null && !hitInfo.Caster.IsDisposed)
            {
                // Lifesteal is shown as a heal on the caster, and is skipped when the caster is
                // missing or disposed.
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_HEAL, hitInfo.Caster, (int)Mathf.Round(hitInfo.Absorb)));
            }

            // 连击
            if (hitInfo.IsCombo && hitInfo.Caster != null)
            {
                // A team-0 caster adds to HitCount, and a caster on any other side adds to
                // RightHitCount.
                var teamSide = hitInfo.Caster.TeamSide;
                if (teamSide == 0)
                {
                    Fighter.Battle.ComboMgr.HitCount += 1;
                }
                else
                {
                    Fighter.Battle.ComboMgr.RightHitCount += 1;
                }

                // 左边打右边为连击 右边打左边为反击
            }
        }
        else if (hitInfo.Damage < 0f)
        {
            // 受治疗
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_HEAL, Fighter, -(int)Mathf.Round(hitInfo.Damage)));
        }
    }

    /// <summary>
    /// Positive damage becomes a hurt event with no crit and skill type -1; any other value becomes
    /// a heal of -damage, so 0 dispatches a heal of 0.
    /// </summary>
    public void OnBuffHurt(int damage)
    {
        if (damage > 0)
        {
            // buff伤害
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_HURT, new UIEventParamFighterHurt(Fighter, damage, false, -1, null)));
        }
        else
        {
            // buff治疗
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_HEAL, Fighter, -damage));
        }
    }

    public void OnCastBuff(BaseSkill skill, BuffData buffData, BadgeItem badgeItem)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_CAST_BUFF, Fighter, skill, buffData, badgeItem));
    }

    public void OnAddBuff(BattleBuff buff)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_ADD_BUFF, Fighter, buff));
    }

    /// <summary>
    /// The immediate path destroys the object. Otherwise a FadeoutAndDestory with a 2-second time
    /// is enabled and shadows are turned off on every skinned mesh. The dispose event is dispatched
    /// on both paths.
    /// </summary>
    public void OnDisposed(bool destroyImmediatly = false)
    {

        if (destroyImmediatly)
        {

            UnityEngineExtends.Destroy(gameObject);
        }
        else
        {
            // An existing fade component is reused, so disposing twice reconfigures one component
            // instead of adding a second.
            var fade = GetComponent<FadeoutAndDestory>();
            if (fade == null)
            {
                fade = gameObject.AddComponent<FadeoutAndDestory>();
            }
            fade.time = 2f;
            fade.enabled = true;

            //Fighter Disappear OPTIMIZE : Remove fighter shadow

            var meshes = GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < meshes.Length; i++)
            {
                meshes[i].receiveShadows = false;
                meshes[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }
        }


        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_FIGHTER_DISPOSE, Fighter));
    }

    /// <summary>
    /// A forward change recomputes mirroring through CheckFaceCamera.
    /// </summary>
    public void OnForwardChanged()
    {
        CheckFaceCamera();
    }

    /// <summary>
    /// Skill type 4 plays the configured global start effect and a timed enlargement, and type 5
    /// opens the Final Strike display; every non-null skill then dispatches the enter event.
    /// </summary>
    public void OnEnterSkill(BaseSkill skill)
    {
        if (skill == null)
            return;
        if (skill.SkillTypeID == 4)
        {
            //大招
            CastSkillOption castSkillOption = BattleConfig.Instance.castSkillOption;

            //放m技的全局特效
            if (castSkillOption.manualSkillStartEffect > 0)
            {
                EffectManager.Instance.PlayEffect(castSkillOption.manualSkillStartEffect, Fighter, Fighter, null, true);
            }


            // Scaling runs when either fade time is positive, even if the hold time is zero.
            if (castSkillOption.manualSkillFighterScaleFadeinTime > 0 || castSkillOption.manualSkillFighterScaleFadeoutTime > 0)
            {
                //变大时间
                StartScale(castSkillOption.manualSkillFighterScaleFadeinTime, castSkillOption.manualSkillFighterScale, castSkillOption.manualSkillFighterScaleTime, castSkillOption.manualSkillFighterScaleFadeoutTime);
                // The total is fade-in plus hold plus fade-out; for example 0.2 + 1.0 + 0.3 gives
                // 1.5 seconds passed to DoScaleTime.
                float totalTime = castSkillOption.manualSkillFighterScaleFadeinTime + castSkillOption.manualSkillFighterScaleTime + castSkillOption.manualSkillFighterScaleFadeoutTime;
                if (totalTime > 0)
                {
                    BattleSystemNew.Instance.DoScaleTime(0, totalTime);
                }
            }
        }
        else if (skill.SkillTypeID == 5)
        {
            //释放Final Strike
            ShowSSkillController.Instance.Show(Fighter);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_ENTER_SKILL, Fighter, skill));
    }



    //释放绝招的单人上场效果
    private IEnumerator PauseFightersAndWaitUltraCasterEnterField()
    {
        //pause all fighter
        BattleSystemNew.Instance.DoPause(true);

        //Move the caster to the correct position
        Fighter.SetPosition(Fighter.GetUltraCasterIdlePosition());
        // The animator is advanced by hand, with fixed 0.5-second steps or unscaled frame time, so
        // it moves regardless of Time.timeScale; each yield waits one frame.
        Animator.Update(0.5f);
        yield return 1;

        Animator.Play(FighterAnimatorHash.StateRun);
        Animator.Update(0.5f);
        yield return 1;

        var targetPos = Fighter.GetUltraCasterFightPosition();

        float interval = 0.02f;
        float speed = 8.0f;
        // The caster moves toward the target at 8 units per unscaled second, so a 4-unit path
        // takes about 0.5 s, roughly 30 frames at 60 fps; MoveTowards never overshoots, so the
        // loop ends on the target.
        while (!Fighter.Position.FEqual(targetPos))
        {
            Fighter.SetPosition(Vector3.MoveTowards(Fighter.Position, targetPos, speed * Time.unscaledDeltaTime));
            Animator.Update(Time.unscaledDeltaTime);
            yield return 1;
        }
        Animator.Update(0.5f);
        yield return 1;

        // Plays idle for 0.2 unscaled seconds, then snaps to the target, replays the current
        // state's animation and unpauses the battle.
        float waitTime = 0.2f;
        Animator.Play(FighterAnimatorHash.StateIdle);
        while (waitTime > 0)
        {
            Animator.Update(Time.unscaledDeltaTime);
            waitTime -= Time.unscaledDeltaTime;
            yield return 1;
        }
        Fighter.SetPosition(targetPos);
        Fighter.StateData.State.PlayAnimState();

        //resume all Fighter
        BattleSystemNew.Instance.DoPause(false);
    }

    /// <summary>
    /// Turns off a full-screen effect or SwitchNode a skill may have left enabled, then dispatches
    /// the leave event.
    /// </summary>
    public void OnLeaveSkill(BaseSkill skill)
    {
        //OPTIMIZE: workarround for fullscreen skill effect
        var fullComp = GetComponent<FullScreenSkillEffect>();
        if (fullComp != null && fullComp.enabled)
        {
            fullComp.enabled = false;
        }

        //hide switchnode object
        if (mAvatarObject != null)
        {
            var switchComp = mAvatarObject.GetComponent<SwitchNode>();
            if (switchComp != null)
            {
                switchComp.enabled = false;
            }
        }


        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_NEW_LEAVE_SKILL, Fighter, skill));
    }

    #endregion

    #region Effect

    /// <summary>
    /// Acts only once loading has finished; a pending load or a load that never started is left
    /// alone. The cleared flag lets Load start a fresh request.
    /// </summary>
    public void Reload()
    {
        if (!IsLoaded) return;
        if (mAvatarObject != null)
        {
            UnityEngineExtends.Destroy(mAvatarObject);
        }
        mIsLoaded = false;
        Load();
    }

    /// <summary>
    /// Searches the whole hierarchy, avatar included, and returns a zero vector when no child has
    /// that name, which cannot be told apart from a child at the local origin.
    /// </summary>
    public Vector3 GetChildRelativePosition(string name)
    {
        var child = RecurisiveFindChild(transform, name);
        if (child != null && child != transform)
        {
            return transform.InverseTransformPoint(child.position);
        }
        return Vector3.zero;
    }

    public void SwitchNode(string childNodeName, int frameCount, bool show)
    {
        // mAvatarController is assigned in the same callback as mAvatarObject, so the combined
        // mesh can be read once the avatar check passes.
        if (mAvatarObject == null) return;
        var switchComp = mAvatarObject.GetComponent<SwitchNode>();
        if (switchComp == null)
        {
            switchComp = mAvatarObject.AddComponent<SwitchNode>();
        }
        switchComp.enabled = true;
        switchComp.Swith(childNodeName, frameCount, show, mAvatarController.CombinedSkinnedMesh);
    }

    /// <summary>
    /// Disabling before the fields are written and enabling after restarts the component with the
    /// new values, even if a previous scale is still running.
    /// </summary>
    public void StartScale(float intime, float scale, float time, float outtime)
    {
        if (mFighterScaleInfo == null)
            mFighterScaleInfo = gameObject.AddComponent<FighterScaleInfo>();
        if (mFighterScaleInfo.enabled)
            mFighterScaleInfo.enabled = false;

        mFighterScaleInfo.fadeInTime = intime;
        mFighterScaleInfo.fadeOutTime = outtime;
        mFighterScaleInfo.scaleValue = scale;
        mFighterScaleInfo.continueTime = time;

        mFighterScaleInfo.enabled = true;
    }

    /// <summary>
    /// Keeps one component per node name: a match is reconfigured, and otherwise a new component is
    /// added.
    /// </summary>
    public void StartRotateObject(string nodeName, Transform lookAt, float speed, int forwardAxis = 1, int upAxis = 2)
    {
        FighterSkillRotateWeapon info = null;
        var infos = gameObject.GetComponents<FighterSkillRotateWeapon>();

        for (int i = 0; i < infos.Length; ++i)
        {
            if (infos[i].nodeName.CompareTo(nodeName) == 0)
            {
                info = infos[i];
                break;
            }
        }

        if (info == null)
            info = gameObject.AddComponent<FighterSkillRotateWeapon>();

        info.nodeName = nodeName;
        info.lookAt = lookAt;
        info.speed = speed;
        info.forwardAxis = forwardAxis;
        info.upAxis = upAxis;

        info.enabled = true;
    }

    /// <summary>
    /// Removes only the first component with that name; DestroyImmediate means a StartRotateObject
    /// in the same frame will not find it.
    /// </summary>
    public void StopRotateObject(string nodeName)
    {
        var infos = gameObject.GetComponents<FighterSkillRotateWeapon>();
        for (int i = 0; i < infos.Length; ++i)
        {
            if (infos[i].nodeName.CompareTo(nodeName) == 0)
            {
                UnityEngineExtends.DestroyImmediate(infos[i]);
                break;
            }
        }
    }
    #endregion

    #region Utility
    /// <summary>
    /// Both OnSpawned and OnAvatarLoaded call this, and it needs both loaded and spawned, so
    /// whichever of the two happens last attaches the effects.
    /// </summary>
    private void AttachStartEffect()
    {
        if (mStartEffectAttached) return;
        if (!IsLoaded || !Fighter.IsSpawned) return;

        var initEffects = Fighter.Actor.AvatarData.initEffects;
        if (initEffects != null && initEffects.Length > 0)
        {
            for (int i = 0; i < initEffects.Length; ++i)
            {
                EffectManager.Instance.PlayUnloadEffect(initEffects[i], transform);
            }
        }

        if (Fighter.Actor.IsNpc )
        {
            if (Fighter.Battle.Dungeon != null && Fighter.Battle.Dungeon.ShowEnemyBoss != null
                 && Fighter.Battle.Dungeon.ShowEnemyBoss.Contains((int)Fighter.Actor.NPCID))
            {
                //播放怪物Boss出场特效
                EffectManager.Instance.PlayEffect(2414, transform, transform);
            }
        }

        mStartEffectAttached = true;
    }

    /// <summary>
    /// The attached boss effect is removed by id even if it was never played. A disposed fighter
    /// returns early and the flag stays set.
    /// </summary>
    private void RemoveStartEffect()
    {
        if (!mStartEffectAttached) return;
        if (Fighter.IsDisposed) return;
        var initEffects = Fighter.Actor.AvatarData.initEffects;
        if (initEffects != null && initEffects.Length > 0)
        {
            for (int i = 0; i < initEffects.Length; ++i)
            {
                EffectManager.Instance.RemoveEffectByOwnerID(transform, initEffects[i]);
            }
        }

        EffectManager.Instance.RemoveEffectByOwnerID(transform, 2414);
        mStartEffectAttached = false;
    }

    /// <summary>
    /// The sign of the avatar's local x scale stands for mirroring; the flip happens only when the
    /// sign disagrees, so a scale of 1.2 with IsMirror true becomes -1.2. The flag stays dirty
    /// until the combined mesh exists.
    /// </summary>
    private void UpdateMirror()
    {
        // 镜像
        if (mIsMirrorDirty && mAvatarController != null && mAvatarController.CombinedSkinnedMesh)
        {
            if (mIsMirror != mAvatarObject.transform.localScale.x < 0)
            {
                mAvatarObject.transform.localScale = mAvatarObject.transform.localScale.SetX(-mAvatarObject.transform.localScale.x);
            }
            mIsMirrorDirty = false;
        }
    }

    /// <summary>
    /// An empty prefab path returns without setting either flag, so the avatar stays unloaded and
    /// IsVisible stays false. The behit sounds are preloaded while the prefab loads.
    /// </summary>
    private void Load()
    {
        if (IsLoading || IsLoaded || Fighter == null) return;
        if (string.IsNullOrEmpty(Fighter.Actor.AvatarData.prefab)) return;
        mIsLoading = true;
        BattlePrecacheManager.Instance.LoadMonsterPrefabGo(Fighter.Actor.AvatarData.prefab, OnAvatarLoaded);
        MusicMgr.Instance.PreloadFightSound(BattleConfig.Instance.GetBehitSounds(Fighter.Id));
    }

    /// <summary>
    /// A null prefab still marks the view as loaded but leaves it without an avatar; Reload can
    /// start another attempt.
    /// </summary>
    private void OnAvatarLoaded(GameObject go)
    {
        if (go != null)
        {
            go.transform.SetParent(transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            Common.SetGameObjectLayer(go, Fighter.Layer);
            go.name = "avatar";

            // NPC scale is applied only when it differs from 1 by more than Epsilon; a value of
            // 1.5 multiplies the prefab's own scale by 1.5.
            if (Fighter.Actor.IsNpc && Fighter.Actor.NpcData != null
                && Math.Abs(Fighter.Actor.NpcData.avatarScale - 1.0f) > Mathf.Epsilon)
            {
                go.transform.localScale = go.transform.localScale * Fighter.Actor.NpcData.avatarScale;
            }

            // 载入形象数据


            mAvatarController = go.GetComponent<AvatarController>();
            if (mAvatarController == null)
            {
                mAvatarController = go.AddComponent<AvatarController>();
            }
            mAvatarController.Initialize(Fighter.Actor.AvatarData);

            var comp = go.GetComponent<CombineSkinnedMeshes>();
            if (comp != null)
            {
                comp.InitFaceUVs();
            }

            // Stored only after the controller is initialised, so members that test mAvatarObject
            // can use the controller once it is set.
            mAvatarObject = go;

            // 移除控制器组件
            var ctl = go.GetComponent<FighterController>();
            if (ctl != null)
            {
                // DestroyImmediate removes the prefab's own controller within this call rather
                // than at the end of the frame.
                UnityEngineExtends.DestroyImmediate(ctl);
            }

            var animator = go.GetComponent<Animator>();
            if (animator != null)
            {
                // AlwaysAnimate keeps the animator evaluating even when the avatar is off screen.
                animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            }
        }
        mIsLoading = false;
        mIsLoaded = true;

        // Set after the loaded flags, because the IsVisible setter needs mAvatarObject and
        // AttachStartEffect needs IsLoaded.
        IsVisible = Fighter.IsSpawned;
        if (Fighter.IsSpawned)
        {
            AttachStartEffect();
        }
    }

    /// <summary>
    /// Mirroring is left alone while a solo fighter exists or in resource mode. Without a camera,
    /// team side 1 is mirrored. Otherwise the avatar is mirrored when its forward points against
    /// the camera's right, so forward (-1,0,0) against right (1,0,0) gives a dot of -1.
    /// </summary>
    private void CheckFaceCamera()
    {
        if (Fighter.FighterMgr.SoloFighter != null)
            return;

        if (Fighter.Battle.GameMode == GameMode.GameMode_Resource)
            return;

        if (BattleCamera.Instance == null)
        {
            IsMirror = Fighter.TeamSide == 1;
        }
        else
        {
            IsMirror = Vector3.Dot(Fighter.Forward, BattleCamera.Instance.transform.right) < 0;
        }
    }

    /// <summary>
    /// With real-time shadows every skinned mesh casts but does not receive. Otherwise a simple
    /// shadow component is reused or added, and only the arguments that are supplied overwrite its
    /// material and layer.
    /// </summary>
    private void ShowShadow(Material mat = null, string layerName = null)
    {
        if (Fighter.Battle != null && Fighter.Battle.BattleScene != null && Fighter.Battle.BattleScene.EnableRealTimeShadow)
        {
            var meshes = GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < meshes.Length; i++)
            {
                meshes[i].receiveShadows = false;
                meshes[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            }
        }
        else
        {
            var comp = GetComponent<FS_ShadowSimple>();
            if (comp == null)
            {
                comp = gameObject.AddComponent<FS_ShadowSimple>();
            }
            if (mat != null)
            {
                comp.shadowMaterial = mat;
            }

            if (layerName != null)
            {
                comp.layerMask = LayerMask.GetMask(layerName);
                FS_ShadowManager.Manager().gameObject.layer = LayerMask.NameToLayer(layerName);
            }

            //adjust shadow width for giant robot
            if (Fighter.Id == 9591)
            {
                comp.girth = 4.0f;
            }
            else if (Fighter.Id == 9592)
            {
                comp.girth = 5.0f;
            }

            comp.enabled = true;
        }
    }

    /// <summary>
    /// Real-time shadows are not switched off here, so mesh shadow casting stays on after death.
    /// </summary>
    private void HideShadow()
    {
        if (Fighter.Battle != null && Fighter.Battle.BattleScene != null && Fighter.Battle.BattleScene.EnableRealTimeShadow)
        {
        }
        else
        {
            var comp = GetComponent<FS_ShadowSimple>();
            if (comp != null)
            {
                comp.enabled = false;
            }
        }
    }

    /// <summary>
    /// Each level checks its direct children before recursing in child order, so a deep match under
    /// an earlier child wins over a shallow match under a later one; names are compared
    /// case-sensitively.
    /// </summary>
    private Transform RecurisiveFindChild(Transform t, string childName)
    {
        for (int i = 0; i < t.childCount; ++i)
        {
            if (String.Compare(t.GetChild(i).name, childName) == 0)
            {
                return t.GetChild(i);
            }
        }

        for (int i = 0; i < t.childCount; ++i)
        {
            Transform result = RecurisiveFindChild(t.GetChild(i), childName);
            if (result != null) return result;
        }
        return null;
    }

    /// <summary>
    /// Airborne hits use the sky colour and twice the time; toggling enabled restarts a flash that
    /// is still running.
    /// </summary>
    private void DoBeHitColor()
    {
        if (mAvatarObject != null)
        {
            if (mBeHitColorChange == null)
            {
                mBeHitColorChange = mAvatarObject.AddComponent<BeHitColorChange>();
            }
            mBeHitColorChange.color = Fighter.IsGround ?
                BattleConfig.Instance.behitColor : BattleConfig.Instance.onSkyColor;
            mBeHitColorChange.time = Fighter.IsGround ?
                BattleConfig.Instance.behitMeterialTime : BattleConfig.Instance.behitMeterialTime * 2;
            mBeHitColorChange.enabled = false;
            mBeHitColorChange.enabled = true;
        }
    }

    /// <summary>
    /// Settings are written only when the shake is created, so later changes to BattleConfig are
    /// not picked up; later hits only restart it.
    /// </summary>
    private void DoBeHitShake()
    {
        if (mAvatarObject != null)
        {
            if (mBeHitShake == null)
            {
                mBeHitShake = mAvatarObject.AddComponent<Shake>();
                mBeHitShake.positionShake = new Vector3(0, 0, -BattleConfig.Instance.behitShakeValue);
                mBeHitShake.cycleTime = BattleConfig.Instance.shakeCycleTime;
                mBeHitShake.cycleCount = 1;
                mBeHitShake.unscaleTime = true;
                mBeHitShake.autoDisable = true;
                mBeHitShake.bothDir = false;
            }
            else
            {
                mBeHitShake.enabled = false;
            }
            mBeHitShake.enabled = true;
        }
    }

    /// <summary>
    /// With no effect id the counter alternates: 0 gives 101, then 1 gives 102, and so on.
    /// </summary>
    private void DoBeHitEffect(int effectId, Fighter caster)
    {
        if (effectId == 0)
            EffectManager.Instance.PlayEffect(mHitCommonEffectFlag++ % 2 != 0 ?
                102 :
                101, caster, Fighter, null);
        else
            EffectManager.Instance.PlayEffect(effectId, caster, Fighter, null);
    }

    /// <summary>
    /// A comma-separated value plays each entry in order, so "a,b" plays a then b; entries are not
    /// trimmed.
    /// </summary>
    private void DoBeHitSound(string strSound, bool isBullet)
    {
        if (!String.IsNullOrEmpty(strSound))
        {
            if (strSound.CompareTo(no_hit_sound) == 0)
            {
                return;
            }

            string[] sounds = strSound.Split(',');
            for (int i = 0; i < sounds.Length; ++i)
            {
                MusicMgr.Instance.PlaySound(sounds[i]);
            }
        }
        else
        {
            if (isBullet)
            {
                MusicMgr.Instance.PlaySound(BattleConfig.Instance.common_bullet_hit_sound);
            }
            else
            {
                MusicMgr.Instance.PlaySound(BattleConfig.Instance.common_knife_hit_sound);
            }
        }
    }

    public void SetFaceLook(AvatarFaceLook look)
    {
        if (mAvatarController != null)
        {
            mAvatarController.SetFaceLook(look);
        }
    }

    /// <summary>
    /// The coroutine checks every frame and waits until the battle is no longer paused before
    /// playing.
    /// </summary>
    public void PlayFullScreenEffect(string name, float time, bool follow, bool hideSelf)
    {
        StartCoroutine(WaitPauseEndAndPlayFullScreenEffect(name, time, follow, hideSelf));
    }

    private IEnumerator WaitPauseEndAndPlayFullScreenEffect(string effect_name, float time, bool follow, bool hideSelf)
    {
        while (Fighter != null && Fighter.Battle != null && Fighter.Battle.IsPaused)
        {
            yield return 1;
        }

        if (Fighter != null && Fighter.Battle != null)
        {
            var comp = GetComponent<FullScreenSkillEffect>();
            if (comp == null)
            {
                comp = gameObject.AddComponent<FullScreenSkillEffect>();
            }
            // Team side 1 swaps the effect, and a replay with SwapReplay inverts that choice.
            bool swap = Fighter.TeamSide == 1;
            if (Fighter.Battle.IsPlayRecord && Fighter.Battle.Recorder.SwapReplay)
            {
                swap = !swap;
            }
            comp.Play(effect_name, time, follow, hideSelf, swap);
        }
    }

    /// <summary>
    /// Pause and ResumePause act on the same effects and the animator, so they are meant to be
    /// called as a pair.
    /// </summary>
    public void Pause()
    {
        EffectManager.Instance.PauseEffectOfOwnerFighter(Fighter);
        PauseAnim();
    }

    public void ResumePause()
    {
        EffectManager.Instance.ResumeEffectOfOwnerFighter(Fighter);
        ResumeAnim();
    }

    /// <summary>
    /// Shakes toward positive z, unlike DoBeHitShake, and reuses whichever Shake it finds first on
    /// the avatar, which may be the one cached for hit feedback.
    /// </summary>
    private void BeHitShake()
    {
        if (mAvatarObject == null) return;
        var comp = mAvatarObject.GetComponent<Shake>();
        if (comp == null)
        {
            comp = mAvatarObject.AddComponent<Shake>();
        }
        comp.positionShake = new Vector3(0, 0, BattleConfig.Instance.behitShakeValue);
        comp.cycleTime = BattleConfig.Instance.shakeCycleTime;
        comp.cycleCount = 1;
        comp.enabled = false;
        comp.enabled = true;
    }

    /// <summary>
    /// Speed 0 freezes the animator; ResumeAnim always restores 1, not any earlier speed.
    /// </summary>
    public void PauseAnim()
    {
        if (Animator != null)
        {
            Animator.speed = 0;
        }
    }

    public void ResumeAnim()
    {
        if (Animator != null)
        {
            Animator.speed = 1;
        }
    }

    /// <summary>
    /// Hiding the avatar hides all buffs, and showing it lets the buff manager recompute which
    /// buffs to hide.
    /// </summary>
    private void OnVisibleChanged()
    {
        if (!IsVisible)
        {
            // 隐藏buff
            Fighter.BuffMgr.HideAllBuff();
        }
        else
        {
            Fighter.BuffMgr.UpdateBuffHideState();
        }
    }

    /// <summary>
    /// The avatar must already be loaded, since it is used without a check. The value is packed as
    /// 0xRRGGBB: 16744448 gives r 1, g 128/255 and b 0, and 0 disables the component.
    /// </summary>
    public void UpdateBuffColor()
    {
        var comp = mAvatarObject.GetComponent<BuffColorChange>();
        if (comp == null)
        {
            comp = mAvatarObject.AddComponent<BuffColorChange>();
        }
        int color = (int)Fighter.GetBuffFunctionValue(Buff_Function_Type.Buff_Color);
        if (color == 0)
        {
            comp.enabled = false;
        }
        else
        {
            float b = (color % 256) / 255.0f;
            float g = ((color / 256) % 256) / 255.0f;
            float r = (color / 256 / 256) / 255.0f;

            comp.color = new Color(r, g, b);
            comp.enabled = true;
        }
    }

    #endregion

}
