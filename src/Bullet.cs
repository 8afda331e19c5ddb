/*
 * Bullet is the logic object for a skill's flying or attached projectile. Its constructor reads
 * the caster, skill state, target and table record, places the bullet using the offsets and follow
 * type, builds a BulletMoveProcessor and takes a pooled GameObject that carries a BulletGoCtrl.
 * Each Update moves the bullet, checks hits by its hit-destroy type, counts down its life and
 * disposes it when the life ends. Dispose marks the bullet for BulletManager, hands the GameObject
 * back through ReclaimAssetGo and may play a destroy effect. BulletGoCtrl copies the logic
 * transform onto the GameObject each frame and destroys the object once its bullet is gone or
 * disposed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 飞行物的逻辑业务控制类，负责Logic间的逻辑，以及表现代理GO的逻辑
/// </summary>
public class Bullet : LogicTransform
{
	private Fighter mFighter;
	private FighterSkillStateData mSkillState;
	private SkillActionAttackInfo mAttackInfo;
	private SecondActorData mData;

	private BulletGoCtrl mCtrl;															// Bullet对应的GO控制类

	/// <summary>
	/// Seconds left to live, set from a table value in milliseconds: 1500 gives 1.5.
	/// </summary>
	private float mLifeTime = 0f;														// 生存周期
	/// <summary>
	/// Start offset in the frame of forward, up and side, computed in SetStartTransform.
	/// </summary>
	private Vector3 mStartOffset;

	private Vector3 mTargetOffset;
    /// <summary>
    /// Point aimed at when there is no Target: skillDistance ahead of the caster at the moment the
    /// bullet is created.
    /// </summary>
    private Vector3 mDefaultTargetPosition;

    private BulletMoveProcessor mMoveProcessor;
    /// <summary>
    /// Fighters already hit. Only the penetrate hit type creates it, so no fighter is hit twice;
    /// for every other type it stays null.
    /// </summary>
    private List<Fighter> mAlreadyHitList;

    private LogicBattle mBattle;

    public Bullet(Fighter owner, SkillActionAttackInfo attackInfo) : base()
    {
        KeepHorizontalLook = false;
        IsDisposed = false;

        mFighter = owner;
        mBattle = mFighter.Battle;
        this.mAttackInfo = attackInfo;
        mSkillState = mFighter.StateData.SkillStateData;
        this.Target = mSkillState.TargetFighter;
        // autoPrecache defaults to true, so a bullet record that is not yet cached is read and
        // cached here.
        mData = BattlePrecacheManager.Instance.PopBulletData(attackInfo.bulletID);

        // Init must run after the fields above are set, because it reads mFighter, Target and
        // mData.
        this.Init();
    }

    /// <summary>
    /// 初始化创建工作，包括初始化数据以及Go的创建
    /// </summary>
    private void Init()
    {
        // A caster at the origin facing +z with skillDistance 5 gives (0,0,5).
        mDefaultTargetPosition = mFighter.Position + AttackInfo.skill.SkillDataInfo.skillDistance * mFighter.Forward;
        // Direction from the caster to the target, or to the default point when there is no
        // target.
        Vector3 startForward = (Target == null ? mDefaultTargetPosition : Target.Position)- Caster.Position;
        startForward = startForward.normalized;
		
		// The start transform is set before the move processor is built, because that constructor
		// reads Position, Forward and TargetPosition.
		SetStartTransform(startForward);
        mMoveProcessor = new BulletMoveProcessor(this);

        // 计算生存周期
        mLifeTime = mData.lifeTime * 0.001f;

        // 初始化Go
        InitGo();
    }

    /// <summary>
    /// 初始化Go，需在Go代理对象存在的情况下才能设置
    /// </summary>
    private void InitGo()
    {
        // When the caster has no view controller, no GameObject is made. The bullet still moves
        // and hits in logic, and mCtrl stays null.
        if (mFighter.Ctrl == null)
        {
            return;
        }
        // Null when the effect asset is not cached.
        GameObject go = BattlePrecacheManager.Instance.PopAssetGo(mData.effect);

        if(go != null)
        {
            mCtrl = go.GetComponent<BulletGoCtrl>();
            if (mCtrl == null)
            {
                mCtrl = go.AddComponent<BulletGoCtrl>();
            }
            mCtrl.Bullet = this;
            // Moves the reused object to the logic transform at once, before it is shown.
            ForceSync(mCtrl.transform);

            MirrorEffect meffect = go.GetComponent<MirrorEffect>();
            if (meffect != null)
            {
                // The mirror component is turned on only when the bullet follows a mirrored
                // fighter: the caster for the follow-self types, or the target for the
                // follow-target types.
                meffect.enabled = (mData.followType == EffectFollowType.Effect_Follow_Self || mData.followType == EffectFollowType.Effect_Follow_Self_Bloodbar) && Caster.Ctrl != null && Caster.Ctrl.IsMirror ||
                       (mData.followType == EffectFollowType.Effect_Follow_Target || mData.followType == EffectFollowType.Effect_Follow_Target_Bloodbar) && Target != null && Target.Ctrl != null && Target.Ctrl.IsMirror;

            }
            
            this.LayerName = BattleCamera.CurrentEffectLayerName;

            go.SetActive(true);
            // Trails are cleared after activation, so a reused pooled object does not draw a trail
            // from its old place.
            Effect.ClearTrail(go);
        }
    }
	
	/// <summary>
	/// 更新
	/// </summary>
	/// <param name="deltaTime"></param>
	public void Update(float deltaTime)
	{
        if (IsDisposed) { return; }

        // A mounted bullet, one of the follow types, takes its parent's transform before the move
        // step.
        if (Parent != null)
        {
            UpdateFromParent();
        }

        mMoveProcessor.Update(deltaTime);
        // The hit check can dispose the bullet, which is why the life countdown below checks
        // IsDisposed again.
        CheckFlyBulletHit();
        if (!IsDisposed)
        {
            mLifeTime -= deltaTime;

            // 声明周期已到，飞行物消失
            if (mLifeTime <= 0)
            {
                // Running out of life counts as a destroy hit, so fighters in range at that moment
                // are hit.
                Dispose(true, true);
            }
        }
    }

    /// <summary>
    /// 销毁，将Bullet设置成DISPOSED状态，以便Manager删除
    /// </summary>
    public void Dispose(bool triggerDestroyHit, bool triggerFestroyEffect = true)
    {
        if (IsDisposed) { return; }
        // When the owning skill state is already disposed, this returns early and IsDisposed stays
        // false.
        if (mSkillState.IsDisposed) { return; }
        if (triggerDestroyHit)
        {
            ProcessDestoryHit();
        }

        // The list is cleared only after the destroy hit, which still uses it to leave out
        // fighters hit earlier.
        mAlreadyHitList = null;
        // 回收资源
        if (mCtrl != null && mCtrl.Bullet == this)
        {
            BattlePrecacheManager.Instance.ReclaimAssetGo(mCtrl.gameObject, mCtrl.AR);
        }
        // The destroy effect plays only when a GameObject was made. BulletManager.Clear passes
        // false so that it does not play.
        if (triggerFestroyEffect && mData != null && mData.festroyEffectId > 0 && mCtrl != null)
        {
            EffectManager.Instance.PlayEffect(mData.festroyEffectId, mFighter, Target, this, false, false, 0, true, string.Empty);
        }
        IsDisposed = true;
    }

    public Fighter Caster
    {
        get { return mFighter; }
    }

    /// <summary>
    /// 技能是否已经销毁
    /// </summary>
    public bool IsDisposed { get; private set; }

    public Fighter Target { get; private set; }

    public SecondActorData BulletData
    {
        get { return mData; }
    }

    public SkillActionAttackInfo AttackInfo
    {
        get { return mAttackInfo; }
    }

    public Vector3 TargetPosition
    {
        // The target offset is added in both cases, so a bullet with no target still aims at an
        // offset point.
        get { return Target == null ? mDefaultTargetPosition + mTargetOffset : Target.Position + mTargetOffset; }
    }

    public BulletGoCtrl Ctrl
    {
        get { return mCtrl; }
    }

    private void SetStartTransform(Vector3 startForward)
    {
        // Adds random jitter of up to half the range in each direction to the table offset.
        Vector3 offset = mData.offset + mBattle.RandomPosition(-0.5f * mData.startRandomRange, 0.5f * mData.startRandomRange);
        // offset.x runs along startForward, y runs up and z runs along the cross product of up and
        // forward. With forward +z, the offset (1,2,0) gives (0,2,1).
        mStartOffset = startForward * offset.x + Vector3.up * offset.y + Vector3.Cross(Vector3.up, startForward) * offset.z;

        offset = mData.targetOffset + mBattle.RandomPosition(-0.5f * mData.targetRandomRange, 0.5f * mData.targetRandomRange);
        // The field is still zero here, so += simply stores the computed offset.
        mTargetOffset += startForward * offset.x + Vector3.up * offset.y + Vector3.Cross(Vector3.up, startForward) * offset.z;

        // Follow types take priority over target types. A following bullet is parented to its
        // fighter, with the offset as its local position.
        if (mData.followType == EffectFollowType.Effect_Follow_Self || mData.followType == EffectFollowType.Effect_Follow_Self_Bloodbar)
        {
            // 将飞行物MOUNT到施放者
            SetParent(Caster, false);
            this.LocalPosition = mStartOffset;
        }
        else if (mData.followType == EffectFollowType.Effect_Follow_Target || mData.followType == EffectFollowType.Effect_Follow_Target_Bloodbar)
        {
            // A follow-target bullet with no target keeps its default position.
            if (Target != null)
            {
                // 将飞行物MOUNT到Target
                SetParent(Target, false);
                this.LocalPosition = mStartOffset;
            }
        }
        else if (mData.targetType == EffectTargetType.Effect_Target_Self)
        {
            // 出生点为自身中的一位置
            this.SetPosition(Caster.TransformPoint(mStartOffset));
        }
        else if (mData.targetType == EffectTargetType.Effect_Target_Target)
        {
            //出生点为目标中的一位置
            if (Target != null)
            {
                this.SetPosition(Target.TransformPoint(mStartOffset));
            }
        }
        else
        {
            // 其他出生在Owner中的一位置
            this.SetPosition(Caster.TransformPoint(mStartOffset));
        }

        // Faces startForward after placement, whichever branch ran.
        this.LookForward(startForward);
    }

    /// <summary>
    /// 处理飞行物打到敌人之后的逻辑
    /// </summary>
    private void CheckFlyBulletHit()
    {
        // Only flying bullets check hits each frame. Other types hit only through the destroy hit
        // in Dispose.
        if (mData.actorType != EffectType.EffectType_Fly)
        {
            return;
        }
        BulletHitDestroyType hitDestroyType = mData.hitDestroyType;
        // Hits every fighter in range, then disposes without a destroy hit, so the same fighters
        // are not hit twice.
        if (hitDestroyType == BulletHitDestroyType.SecondActor_HitDestroy_Fighter)
        {
            List<Fighter> beHitFighters = GetBeHitFighters();
            if (beHitFighters.Count > 0)
            {
                for (int i = 0; i < beHitFighters.Count; i++)
                {
                    ProcessHitFighter(beHitFighters[i]);
                }
                Dispose(false, true);
            }
        }
        else if (hitDestroyType == BulletHitDestroyType.SecondActor_HitDestroy_Target)
        {
            // Only the chosen target can be hit by this type.
            if (CheckHitTarget())
            {
                ProcessHitFighter(Target);
                Dispose(false, true);
            }
        }
        else if (hitDestroyType == BulletHitDestroyType.SecondActor_HitDestroy_Penetrate)
        {
            if (mAlreadyHitList == null)
            {
                mAlreadyHitList = new List<Fighter>();
            }
            List<Fighter> beHitFighters = GetBeHitFighters();
            if (beHitFighters.Count > 0)
            {
                for (int i = 0; i < beHitFighters.Count; i++)
                {
                    ProcessHitFighter(beHitFighters[i]);
                }
            }
            // The bullet lasts until the total number of fighters hit reaches maxTargetNumber.
            // With 3, it disposes once three different fighters have been hit, over any number of
            // frames.
            if (mAlreadyHitList.Count >= mAttackInfo.skill.SkillDataInfo.maxTargetNumber)
            {
                Dispose(false, true);
            }
        }
        else if (hitDestroyType == BulletHitDestroyType.SecondActor_HitDestroy_Floor)
        {
            // 碰到地面，考虑斜面、平台，需要求平台上方真实的碰撞检测面
            Vector3 pos = Position;
            // The compare uses the caster's floor height, not the floor under the bullet.
            if (pos.y <= Caster.FloorY)
            {
                Dispose(true, true);
            }
        }
        else if (hitDestroyType == BulletHitDestroyType.SecondActor_HitDestory_Fighter_Floor) {
            // 碰到地面，考虑斜面、平台，需要求平台上方真实的碰撞检测面
            Vector3 pos = this.Position;
            if (pos.y <= Caster.FloorY) {
                Dispose(true, true);
            } else {
                List<Fighter> beHitFighters = GetBeHitFighters();
                if (beHitFighters.Count > 0) {
                    for (int i = 0; i < beHitFighters.Count; i++) {
                        ProcessHitFighter(beHitFighters[i]);
                    }
                    Dispose(false, true);
                }
            }
        }
    }

    private List<Fighter> GetBeHitFighters() {
        // The hit range belongs to the shared skill state, so it is set up for this bullet before
        // every query.
        mSkillState.HitRange.Set(Caster, Target, AttackInfo, this);
        // mAlreadyHitList leaves out fighters hit before. It is null except for penetrate bullets.
        return mSkillState.HitRange.GetSkillHitFighters(Caster, mAttackInfo.skill, Caster.FighterMgr.AllFighters, true, mAlreadyHitList);
    }

    private bool CheckHitTarget()
    {
        if (Target != null)
        {
            mSkillState.HitRange.Set(Caster, Target, AttackInfo, this);
            // With a null target this always returns false.
            return mSkillState.HitRange.CheckHitFighter(Target);
        }
        return false;
    }

    private void ProcessHitFighter(Fighter fighter)
    {
        mSkillState.ProcessHitFighter(new SkillHitFighterInfo(Caster, fighter, AttackInfo, this));
        // Hits are recorded only for penetrate bullets, the only ones with a list.
        if (mAlreadyHitList != null)
        {
            mAlreadyHitList.Add(fighter);
        }
    }

    private void ProcessDestoryHit()
    {
        List<Fighter> beHitFighters = GetBeHitFighters();
        for (int i = 0; i < beHitFighters.Count; i++)
        {
            ProcessHitFighter(beHitFighters[i]);
        }
    }
}

/// <summary>
/// 为Bullet对应的游戏物体提供逻辑控制的类
/// 通过协调子弹并表现游戏物体的方位以及状态，从而营造子弹的效果
/// 
/// 注意：由于游戏物体池的应用，当游戏物体被回收到对象池之后不会自动隐藏，所以要在Update中是否要Destroy自身
/// </summary>
public class BulletGoCtrl : MonoBehaviour
{
    /// <summary>
    /// Looked up in OnEnable once a bullet is set, and passed to the reclaim call in Dispose.
    /// </summary>
    private AutoReclaim mAutoReclaim;

	// Update is called once per frame
	void Update () {
        if(Bullet != null)
        {
		    // Copies the logic position and rotation onto the view each frame.
		    Bullet.UpdateTransform(transform);
        }
        if(Bullet == null || Bullet.IsDisposed)
        {
            // Pooled objects are not hidden when they are reclaimed, so the view destroys itself
            // once its bullet is gone or disposed.
            UnityEngineExtends.Destroy(gameObject);
        }
	}

    /// <summary>
    /// Bullet的逻辑控制
    /// </summary>
    public Bullet Bullet { get; set; }
    public AutoReclaim AR
    {
        get { return mAutoReclaim; }
    }

    void OnDisable()
    {
        // Disabling detaches the logic bullet, so a reused object is not driven by an old bullet.
        Bullet = null;
    }

    void OnEnable()
    {
        if (Bullet != null)
        {
            // Runs when InitGo activates the object after setting Bullet. It syncs the transform
            // and looks up the AutoReclaim once.
            Bullet.ForceSync(transform);
            if (mAutoReclaim == null)
            {
                mAutoReclaim = GetComponent<AutoReclaim>();
            }
        }
    }
}
