/*
 * Drives one configured visual effect. EffectData supplies the prefab name, lifetime, follow and
 * target modes, offsets and sound. Play stores the owner, target and bullet transforms and
 * options, then Initialze creates the object through EffectManager and runs a fixed sequence:
 * parent, place, offset, floor snap, aim, mirror, clear trails and show. Update accumulates
 * lifetime, keeps floor-following effects on the floor, and asks EffectManager to remove the
 * effect when its object is gone or its lifetime is exceeded. Pause, Hide and their counterparts
 * toggle particles and layers, and Dispose hands the object to BattlePrecacheManager once.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;


public class Effect
{
    readonly EffectData mData = null;

    GameObject mEffectGO = null;
    Transform mOwnerTransform = null;
    Transform mTargetTransform = null;
    Transform mBulletTransform = null;
    /// <summary>
    /// Seconds accumulated by Update while not paused; compared with MaxLifeTime.
    /// </summary>
    float mLifeTime = 0;
    bool ignoreTimeScale = false;
    bool fixFloor = false;
    /// <summary>
    /// Only the value 1 has an effect: SetLookAt aims the effect at the target.
    /// </summary>
    int lookType = 0;
    /// <summary>
    /// Handed back with the object when it is reclaimed in Dispose.
    /// </summary>
    AutoReclaim mAR = null;
    bool mirrorable = true;
    /// <summary>
    /// When non-empty, this overrides the layer chosen for owned effects, both at creation and in
    /// UnHide.
    /// </summary>
    string mForceLayer = string.Empty;

    /// <summary>
    /// Shared by all Effect instances, so each constructor call takes the next id.
    /// </summary>
    static int mAutoIncInstanceId = 1;

    /// <summary>
    /// Only stores the data. The GameObject is not created until Play.
    /// </summary>
    public Effect(EffectData data)
    {
        InstanceID = mAutoIncInstanceId++;
        mData = data;

        IsPaused = false;
        IsDisposed = false;
        mLifeTime = 0;
    }

    /// <summary>
    /// Turns off shadows and light and reflection probes for every trail under the object, then
    /// clears their recorded points so trails start from the effect's current position.
    /// </summary>
    public static void ClearTrail(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        TrailRenderer[] renders = go.GetComponentsInChildren<TrailRenderer>();
        for (int i = 0; i < renders.Length; ++i)
        {
            renders[i].receiveShadows = false;
            renders[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            renders[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            renders[i].reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            renders[i].Clear();
        }
    }

    public int InstanceID { get; private set; }

    public int EffectID { get { return mData.id; } }

    /// <summary>
    /// The data lifetime divided by 1000. For example, 1500 gives 1.5, which Update compares with
    /// the accumulated seconds.
    /// </summary>
    public float MaxLifeTime { get { return mData.lifeTime / 1000f; } }

    /// <summary>
    /// This is the only accessor that tolerates a null mData; the others dereference it directly.
    /// </summary>
    public bool Valid { get { return mData != null && mData.valid; } }

    public EffectFollowType FollowType { get { return mData.followTargetType; } }

    public EffectTargetType TargetType { get { return mData.targetType; } }

    public GameObject EffectGo { get { return mEffectGO; } }

    public bool IsPaused { get; private set; }

    public bool IsDisposed { get; private set; }

    public Transform OwnerTransform { get { return mOwnerTransform; } }
    public Transform TargetTransform { get { return mTargetTransform; } }

    public EffectOption RunningOption { get; private set; }
    /// <summary>
    /// Resolved on every read from a FighterGoCtrl on the transform itself. The result is null when
    /// there is no transform or no controller.
    /// </summary>
    public Fighter OwnerFighter { get { return GetTransformFighter(mOwnerTransform); } }
    public Fighter TargetFighter { get { return GetTransformFighter(mTargetTransform); } }

    public void Play(Transform selfTransform, Transform targetTransform = null, Transform bulletTransform = null,
        bool ignoreTimescale = false, bool fixFloor = false, int lookType = 0, bool mirrorable = true, string forceLayer = "")
    {

        // All options are stored before Initialze because each of its steps reads these fields.
        mOwnerTransform = selfTransform;
        mTargetTransform = targetTransform;
        mBulletTransform = bulletTransform;
        ignoreTimeScale = ignoreTimescale;
        this.fixFloor = fixFloor;
        this.lookType = lookType;
        this.mirrorable = mirrorable;
        mForceLayer = forceLayer;

        Initialze();

        // The sound plays even when the effect's object could not be created.
        if (!string.IsNullOrEmpty(mData.sound))
        {
            if (mData.repeatSound)
            {
                MusicMgr.Instance.PlayRepeatSound(mData.sound);
            }
            else
            {
                MusicMgr.Instance.PlaySound(mData.sound);
            }
        }
    }

    public void Pause()
    {
        // Repeated calls are ignored. While paused, Update returns early, so lifetime stops
        // counting and the effect cannot expire.
        if (IsPaused)
            return;

        mEffectGO.PauseEffectParticle();
        IsPaused = true;
    }

    public void ResumeFromPause()
    {
        if (!IsPaused)
            return;

        mEffectGO.ResumeEffectParticle();
        IsPaused = false;
    }

    public void Update(float deltaTime)
    {
        if (IsPaused)
            return;

        mLifeTime += deltaTime;
        UpdateFollowFloorPosition();

        // A lifetime of zero or less means the effect never times out and is removed only when its
        // object is gone. With lifetime 1500, removal happens on the first Update where the total
        // exceeds 1.5 seconds.
        if (mEffectGO == null || (mData.lifeTime > 0 && mLifeTime > MaxLifeTime))
        {
            EffectManager.Instance.RemoveEffectByInstanceID(InstanceID, false);
        }
    }

    private void CreateEffectGo()
    {
        // An existing object is reused, so a second Play does not create another.
        if (mEffectGO != null)
            return;

        mEffectGO = EffectManager.Instance.CreateEffectGo(mData.effect);

        if (mEffectGO == null)
            return;

        mAR = mEffectGO.GetComponent<AutoReclaim>();
        mEffectGO.name = mData.effect;
        RunningOption = mEffectGO.GetComponent<EffectOption>();
        // EffectOptionBehavior is added only to prefabs carrying EffectOption, and it gets a back
        // reference to this effect.
        if (RunningOption != null)
        {
            var option = mEffectGO.GetComponent<EffectOptionBehavior>();
            if (option == null)
                option = mEffectGO.AddComponent<EffectOptionBehavior>();
            option.Effect = this;
        }

        if (ignoreTimeScale)
        {
            mEffectGO.SetUnscalTimePartical();
        }

        // Camera-back effects always get BackScreenEffect. Other effects get a layer only when
        // they have an owner: the forced layer first, then FX for camera-normal, otherwise the
        // battle camera's current effect layer.
        if (mData.followTargetType == EffectFollowType.Effect_Follow_Camera_Back)
        {
            Common.SetGameObjectLayer(mEffectGO, "BackScreenEffect");
        }
        else if (mOwnerTransform != null)
        {
            if (!String.IsNullOrEmpty(mForceLayer))
            {
                Common.SetGameObjectLayer(mEffectGO, mForceLayer);
            }
            else if (mData.followTargetType == EffectFollowType.Effect_Follow_Camera_Normal)
            {
                Common.SetGameObjectLayer(mEffectGO, "FX");
            }
            else
            {
                Common.SetGameObjectLayer(mEffectGO, BattleCamera.CurrentEffectLayerName);
            }
        }
    }

    private void SetFollowParent()
    {
        if (mEffectGO == null)
            return;

        // Non-following effects keep their own parent and are placed by SetTargetPosition instead.
        if (mData.followTargetType == EffectFollowType.Effect_Follow_None)
            return;

        if (mData.followTargetType == EffectFollowType.Effect_Follow_Self
            || mData.followTargetType == EffectFollowType.Effect_Follow_Self_Bloodbar
            || mData.followTargetType == EffectFollowType.Effect_Follow_Self_Floor)
        {
            AttachTransform(mOwnerTransform, mEffectGO.transform, mData.targetObjName);
        }
        else if (mData.followTargetType == EffectFollowType.Effect_Follow_Target
            || mData.followTargetType == EffectFollowType.Effect_Follow_Target_Bloodbar
            || mData.followTargetType == EffectFollowType.Effect_Follow_Target_Floor)
        {
            AttachTransform(mTargetTransform, mEffectGO.transform, mData.targetObjName);
        }
        else if (mData.followTargetType == EffectFollowType.Effect_Follow_Camera_Back
            || mData.followTargetType == EffectFollowType.Effect_Follow_Camera_Normal)
        {
            if (BattleCamera.Instance != null)
            {
                mEffectGO.transform.SetParent(BattleCamera.Instance.transform);
            }
        }

        // The local transform is reset to identity after parenting, so SetLocalTransform's offset
        // is measured from the attach point. A follow type that no branch matches is not
        // reparented but is still reset.
        mEffectGO.transform.localPosition = new Vector3(0, 0, 0);
        mEffectGO.transform.localEulerAngles = new Vector3(0, 0, 0);
        mEffectGO.transform.localScale = new Vector3(1f, 1f, 1f);
        // Floor-following variants immediately drop to floor height while keeping x and z.
        UpdateFollowFloorPosition();
    }

    /// <summary>
    /// Attaches to the named descendant, or to the parent itself if no descendant has that name. A
    /// null parent makes SetParent move the child to the scene root.
    /// </summary>
    void AttachTransform(Transform tParent, Transform tChild, string name)
    {
        Transform tAttachParent = RecurisiveFindTransformChild(tParent, name);
        if (tAttachParent == null)
        {
            tAttachParent = tParent;
        }

        tChild.SetParent(tAttachParent);
    }

    void SyncPosition(Transform toSync, Transform targetTransform, string name)
    {
        if (toSync == null || targetTransform == null)
        {
            return;
        }

        Transform t = RecurisiveFindTransformChild(targetTransform, name);
        // The offset is applied in the target's local space, so it rotates and scales with the
        // target. With the target turned 90 degrees about y, an offset of (0,0,1) shifts the
        // effect along world +x. Without a matching child, the offset is taken from the target's
        // origin.
        toSync.position = t != null ? targetTransform.TransformPoint(targetTransform.InverseTransformPoint(t.position) + mData.offset) : targetTransform.TransformPoint(mData.offset);
    }

    /// <summary>
    /// Depth-first and parent before children, returning the first match. An empty name matches the
    /// starting transform itself.
    /// </summary>
    Transform RecurisiveFindTransformChild(Transform t, string name)
    {
        if (t == null)
            return null;

        if (string.IsNullOrEmpty(name) || name.CompareTo(t.name) == 0)
            return t;

        for (int i = 0; i < t.childCount; ++i)
        {
            Transform result = RecurisiveFindTransformChild(t.GetChild(i), name);
            if (result != null)
            {
                return result;
            }
        }

        return null;
    }

    void SetTargetPosition()
    {
        if (mEffectGO == null)
            return;

        // Only non-following effects are placed here; following ones were placed by
        // SetFollowParent.
        if (mData.followTargetType != EffectFollowType.Effect_Follow_None)
            return;

        mEffectGO.transform.localPosition = Vector3.zero;
        mEffectGO.transform.localEulerAngles = Vector3.zero;
        mEffectGO.transform.localScale = Vector3.one;

        // Orientation uses only the owner's forward direction, so it holds even though the
        // position changes afterwards.
        LookAtOwnerForward();

        if (mData.targetType == EffectTargetType.Effect_Target_Self || mData.targetType == EffectTargetType.Effect_Target_Self_Floor)
        {
            SyncPosition(mEffectGO.transform, mOwnerTransform, mData.targetObjName);
        }
        else if (mData.targetType == EffectTargetType.Effect_Target_Target || mData.targetType == EffectTargetType.Effect_Target_Target_Floor)
        {
            SyncPosition(mEffectGO.transform, mTargetTransform, mData.targetObjName);
        }
        else if (mData.targetType == EffectTargetType.Effect_Target_Bullet)
        {
            SyncPosition(mEffectGO.transform, mBulletTransform, mData.targetObjName);
        }
        else if (mData.targetType == EffectTargetType.Effect_Target_To_Self)
        {
            // The two moving types start exactly at one end; the offset goes to the mover instead
            // of the start position. Nothing happens unless both ends exist.
            if (mOwnerTransform != null && mTargetTransform != null)
            {
                MoveFromToWithTransform move = mEffectGO.GetComponent<MoveFromToWithTransform>(true);
                mEffectGO.transform.position = mTargetTransform.position;
                move.from = mTargetTransform;
                move.to = mOwnerTransform;
                move.offset = mData.offset;
                move.enabled = true;
            }
        }
        else if (mData.targetType == EffectTargetType.Effect_Self_To_Target)
        {
            if (mOwnerTransform != null && mTargetTransform != null)
            {
                MoveFromToWithTransform move = mEffectGO.GetComponent<MoveFromToWithTransform>(true);
                mEffectGO.transform.position = mOwnerTransform.position;
                move.from = mOwnerTransform;
                move.to = mTargetTransform;
                move.offset = mData.offset;
                move.enabled = true;
            }
        }
    }

    void LookAtOwnerForward()
    {
        if (mEffectGO == null)
            return;

        if (mOwnerTransform != null)
        {
            mEffectGO.transform.LookAt(mEffectGO.transform.position + mOwnerTransform.forward);
        }
    }

    void SetLocalTransform()
    {
        if (mEffectGO == null)
            return;

        // Non-following effects skip this step, so their data rotation is not applied, and their
        // offset was already applied in SyncPosition.
        if (mData.followTargetType != EffectFollowType.Effect_Follow_None)
        {
            mEffectGO.transform.localPosition += mData.offset;
            mEffectGO.transform.localEulerAngles += mData.rotation;

            if (mData.followTargetType == EffectFollowType.Effect_Follow_Self_Bloodbar)
            {
                Fighter fighter = GetTransformFighter(mOwnerTransform);
                if (fighter != null)
                {
                    // The effect rises along the parent's local up by the blood bar height. For
                    // example, offset (0,0.2,0) and bloodBarPos.y 2 give a local position of
                    // (0,2.2,0).
                    mEffectGO.transform.localPosition += fighter.Actor.AvatarData.bloodBarPos.y * Vector3.up;
                }
            }
            else if (mData.followTargetType == EffectFollowType.Effect_Follow_Target_Bloodbar)
            {
                Fighter fighter = GetTransformFighter(mTargetTransform);
                if (fighter != null)
                {
                    mEffectGO.transform.localPosition += fighter.Actor.AvatarData.bloodBarPos.y * Vector3.up;
                }
            }
        }
    }

    Fighter GetTransformFighter(Transform t)
    {
        if (t == null)
            return null;

        FighterGoCtrl ctrl = t.GetComponent<FighterGoCtrl>();

        if (ctrl == null)
            return null;

        return ctrl.Fighter;
    }

    void SetFloorPosition()
    {
        if (mEffectGO == null)
            return;

        if (mData.followTargetType != EffectFollowType.Effect_Follow_None)
            return;

        // This is a one-time snap for non-following floor targets, replacing only the height and
        // running after SyncPosition so the floor height wins. If there is no battle system or
        // current battlefield, the height is left as it was.
        if (mData.targetType == EffectTargetType.Effect_Target_Self_Floor
            || mData.targetType == EffectTargetType.Effect_Target_Target_Floor)
        {
            if (BattleSystemNew.Instance != null
                && BattleSystemNew.Instance.Battle.CurrentBattleField != null)
            {
                mEffectGO.transform.position = mEffectGO.transform.position.SetY(BattleSystemNew.Instance.Battle.CurrentBattleField.FloorCenter.y);
            }
        }
    }

    void UpdateFollowFloorPosition()
    {
        if (mEffectGO == null)
            return;

        // Unlike SetFloorPosition, this runs on every Update because the followed parent can move
        // vertically.
        if (mData.followTargetType == EffectFollowType.Effect_Follow_Self_Floor
            || mData.followTargetType == EffectFollowType.Effect_Follow_Target_Floor)
        {
            if (BattleSystemNew.Instance != null
                && BattleSystemNew.Instance.Battle.CurrentBattleField != null)
            {
                mEffectGO.transform.position = mEffectGO.transform.position.SetY(BattleSystemNew.Instance.Battle.CurrentBattleField.FloorCenter.y);
            }
        }
    }

    void SetLookAt()
    {
        // This runs after LookAtOwnerForward, so for look type 1 it replaces that orientation with
        // a direct aim at the target's origin.
        if (lookType == 1 && mEffectGO != null && mTargetTransform != null)
        {
            mEffectGO.transform.LookAt(mTargetTransform.position);
        }
    }

    void SetMirrorEffect()
    {
        if (mEffectGO == null)
            return;

        if (!mirrorable)
            return;

        // Only self- and target-following effects, including blood-bar variants, can mirror; floor
        // and camera follow types keep their MirrorEffect as it was.
        if (mData.followTargetType != EffectFollowType.Effect_Follow_Self
            && mData.followTargetType != EffectFollowType.Effect_Follow_Target
            && mData.followTargetType != EffectFollowType.Effect_Follow_Self_Bloodbar
            && mData.followTargetType != EffectFollowType.Effect_Follow_Target_Bloodbar)
        {
            return;
        }

        MirrorEffect mirrorEffect = mEffectGO.GetComponent<MirrorEffect>();

        if (mirrorEffect == null)
            return;

        if (mData.followTargetType == EffectFollowType.Effect_Follow_Self
            || mData.followTargetType == EffectFollowType.Effect_Follow_Self_Bloodbar)
        {
            Fighter fighter = GetTransformFighter(mOwnerTransform);
            // Mirroring turns on only when the followed fighter exists and its controller reports
            // IsMirror; otherwise it is switched off.
            mirrorEffect.enabled = fighter != null && fighter.Ctrl.IsMirror;
        }
        else if (mData.followTargetType == EffectFollowType.Effect_Follow_Target
            || mData.followTargetType == EffectFollowType.Effect_Follow_Target_Bloodbar)
        {
            Fighter fighter = GetTransformFighter(mTargetTransform);
            mirrorEffect.enabled = fighter != null && fighter.Ctrl.IsMirror;
        }
        else
        {
            mirrorEffect.enabled = false;
        }
    }

    void SetUnscalTimePartical()
    {
        if (mEffectGO == null)
            return;

        mEffectGO.SetUnscalTimePartical();
    }

    void Show()
    {
        // Placement is finished before activation, so the effect never shows at a stale position.
        ClearTrail(mEffectGO);
        if (mEffectGO != null)
        {
            mEffectGO.SetActive(true);
        }
    }

    void Initialze()
    {
        // Order matters. Parenting resets the local transform that SetLocalTransform adds to, the
        // floor snap overrides the synced height, and SetLookAt overrides the owner-forward
        // orientation.
        CreateEffectGo();
        SetFollowParent();
        SetTargetPosition();
        SetLocalTransform();
        SetFloorPosition();
        SetLookAt();
        SetMirrorEffect();
        Show();
    }

    public void Dispose()
    {
        // The guard keeps the object from being reclaimed twice. EffectGo still returns the
        // reclaimed object afterwards.
        if (IsDisposed)
            return;

        if (mEffectGO != null)
        {

            BattlePrecacheManager.Instance.ReclaimAssetGo(mEffectGO, mAR);
        }

        IsDisposed = true;
    }

    public void Hide()
    {
        // Hiding only moves the object to the Disable layer. It stays active, and Update keeps
        // counting its lifetime.
        if (EffectGo != null)
            Common.SetGameObjectLayer(EffectGo, "Disable");
    }

    public void UnHide()
    {
        if (EffectGo != null)
        {
            // Same layer rules as creation, so camera-normal effects return to FX.
            if (mData.followTargetType == EffectFollowType.Effect_Follow_Camera_Back)
            {
                Common.SetGameObjectLayer(mEffectGO, "BackScreenEffect");
            }
            else if (mOwnerTransform != null)
            {
                if (!String.IsNullOrEmpty(mForceLayer))
                {
                    Common.SetGameObjectLayer(mEffectGO, mForceLayer);
                }
                else if (mData.followTargetType == EffectFollowType.Effect_Follow_Camera_Normal)
                {
                    Common.SetGameObjectLayer(mEffectGO, "FX");
                }
                else
                {
                    Common.SetGameObjectLayer(mEffectGO, BattleCamera.CurrentEffectLayerName);
                }
            }
        }
    }
}
