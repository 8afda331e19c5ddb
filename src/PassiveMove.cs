/*
 * Moves a fighter under outside forces: knockback, launch, fall and ground slide. BeHitMove sets
 * or merges a velocity and hover time from a hit, and Update integrates that velocity once per
 * call. Update uses three regimes: a grounded slide with drag; a hold in the air while hover time
 * remains and the fighter is not rising; otherwise flight with gravity 10 and horizontal drag only
 * above speed 20. The step is corrected by the battlefield's FixMove unless fixInField was false
 * or a solo fighter is set.
 */
using UnityEngine;

public class PassiveMove
{
    private const float drop_gravity = 10f;
    private const float ground_drag = 20f;

    private Fighter mFighter;
    private float mHoverTime;
    private bool mIsFixInField = true;
    private Vector3 mVelocity = Vector3.zero;

    public PassiveMove(Fighter fighter)
    {
        mFighter = fighter;
    }

    public LogicBattleField Field
    {
        get
        {
            return mFighter.CurrentBattleField;
        }
    }

    public bool IsGround
    {
        get
        {
            // Without a field, the fighter counts as grounded at height 0.
            return Field == null || PositionHeight <= 0f;
        }
    }

    public float PositionHeight
    {
        get
        {
            return Field == null ? 0f : mFighter.Position.y - Field.FloorCenter.y;
        }
    }

    public float HoverTime
    {
        get
        {
            return mHoverTime;
        }
    }

    public void AutoForceGround(float heightThreshold)
    {
        // Snaps to the ground when the fighter is at or below the threshold height, including
        // below the floor.
        if (Field != null && PositionHeight <= heightThreshold)
        {
            mFighter.SetPosition(Field.ProjectGround(mFighter.Position));
        }
    }

    //only for start fighting
    public void SetVelocity(Vector3 velocity, float hoverTime = 0f)
    {
        mVelocity = velocity;
        mHoverTime = hoverTime;
    }

    public void BeHitMove(Vector3 hitStrength, float hoverTime = 0f, bool autoAddUpStrength = true, bool fixInField = true)
    {
        // A downward hit cancels any hover. Any other hit can only lengthen the hover time.
        if (hitStrength.y < 0f)
        {
            mHoverTime = 0f;
        }
        else if (mHoverTime < hoverTime)
        {
            mHoverTime = hoverTime;
        }

        //非落地时，需被击挑起要有合适的速度，主要是BeHit的慢动作
        if (autoAddUpStrength && !IsGround && hitStrength.y >= 0f && hitStrength.y < 1.414f)
        {
            hitStrength = hitStrength.SetY(1.414f);
        }

        //应满足加上原有下落的话确保至少滞空一定时间
        if (mVelocity.y > 0f && hitStrength.y > 0f)
        {
            // Upward hits on a rising fighter combine in quadrature. Current 3 and hit 4 give 5.
            hitStrength = hitStrength.SetY(Mathf.Sqrt(mVelocity.y * mVelocity.y + hitStrength.y * hitStrength.y));
        }
        else if (hitStrength.y < 0f && hitStrength.y > mVelocity.y)
        {
            // A downward hit weaker than the current fall keeps the current fall speed. Current -6
            // and hit -2 give -6.
            hitStrength = hitStrength.SetY(mVelocity.y);
        }

        mVelocity = hitStrength;
        mIsFixInField = fixInField;
    }

    public void Update(float deltaTime)
    {
        // A zero step returns early, so hover time and velocity are untouched.
        if(deltaTime == 0f)
        {
            return;
        }
        Vector3 diff = Vector3.zero;
        Vector3 diffTmp = mVelocity.SetY(0f);
        float upVSpeed = mVelocity.y;
        if (IsGround && upVSpeed <= 0f)
        {
            Vector3 moveDir = diffTmp.normalized;
            float horizonSpeed = diffTmp.magnitude;
            float horizonDrag = ground_drag;
            float timeRest = deltaTime;
            // Above 20, drag equals the speed itself until speed falls to 20, then drag is 20.
            // Speed 30 with dt 0.5 reaches 20 after 10/30 s, then the remaining 0.167 s at drag 20
            // leaves about 16.7.
            if (horizonSpeed > horizonDrag)
            {
                horizonDrag += horizonSpeed - ground_drag;
                if (horizonDrag * timeRest > horizonSpeed - ground_drag)
                {
                    float timeTmp = (horizonSpeed - ground_drag) / horizonDrag;
                    diff += moveDir * (horizonSpeed * timeTmp - 0.5f * horizonDrag * timeTmp * timeTmp);
                    timeRest -= timeTmp;
                    horizonDrag = ground_drag;
                    horizonSpeed = ground_drag;
                }
                diff += moveDir * (horizonSpeed * timeRest - 0.5f * horizonDrag * timeRest * timeRest);
                horizonSpeed -= horizonDrag * timeRest;
            }
            else if (horizonSpeed < horizonDrag * timeRest)
            {
                float timeTmp = horizonSpeed / horizonDrag;
                diff += moveDir * (horizonSpeed * timeTmp - 0.5f * horizonDrag * timeTmp * timeTmp);
                horizonSpeed = 0f;
            }
            else
            {
                diff += moveDir * (horizonSpeed * timeRest - 0.5f * horizonDrag * timeRest * timeRest);
                horizonSpeed -= horizonDrag * timeRest;
            }
            mVelocity = horizonSpeed * moveDir;
        }
        else if (!IsGround && upVSpeed <= 0f && mHoverTime > 0f)
        {
            diff = Vector3.zero;
            mHoverTime -= deltaTime;
        }
        else
        {
            Vector3 moveDir = diffTmp.normalized;
            float horizonSpeed = diffTmp.magnitude;
            float timeRest = deltaTime;
            // In the air, drag is speed minus 20 and drops to 0 once speed reaches 20. Speeds at
            // or below 20 keep their horizontal speed.
            if (horizonSpeed > ground_drag)
            {
                float drag = horizonSpeed - ground_drag;
                if (drag * timeRest > horizonSpeed - ground_drag)
                {
                    float timeTmp = (horizonSpeed - ground_drag) / drag;
                    diff += moveDir * (horizonSpeed * timeTmp - 0.5f * drag * timeTmp * timeTmp);
                    timeRest -= timeTmp;
                    drag = 0f;
                    horizonSpeed = ground_drag;
                }
                diff += moveDir * (horizonSpeed * timeRest - 0.5f * drag * timeRest * timeRest);
                horizonSpeed -= drag * timeRest;
            }
            else
            {
                diff += moveDir * horizonSpeed * timeRest;
            }
            // Vertical motion is constant-acceleration under gravity 10, and the new vertical
            // speed loses 10·dt.
            diff += Vector3.up * (upVSpeed * deltaTime - 0.5f * drop_gravity * deltaTime * deltaTime);
            mVelocity = horizonSpeed * moveDir + (upVSpeed - drop_gravity * deltaTime) * Vector3.up;
        }

        if (Field != null && mIsFixInField)
        {
            // With a solo fighter set, the step skips the field correction and floor snap.
            if (mFighter.FighterMgr.SoloFighter != null)
            {
                mFighter.SetPosition(mFighter.Position + diff);
            }
            else
            {
                Vector3 originPosition = mFighter.Position;
                Vector3 position = Field.FixMove(mFighter.Position, mFighter.Position + diff);
                if (diff.y < 0f)
                {
                    // Snaps to the floor within 0.001 only when moving down, which keeps
                    // PositionHeight exactly 0 and IsGround true.
                    if (position.y < Field.FloorCenter.y + 0.001f)
                    {
                        position = position.SetY(Field.FloorCenter.y);
                    }
                }
                mFighter.SetPosition(position);

                // If the field blocked the whole step, velocity is cleared so the fighter does not
                // keep pushing into the obstacle.
                if (diff != Vector3.zero && PocHelper.FEqual(mFighter.Position, originPosition, 0.00001f))
                {
                    mVelocity = Vector3.zero; 
                }
            }
        }
        else
        {
            mFighter.SetPosition(mFighter.Position + diff);
        }
    }
}
