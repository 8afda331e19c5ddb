/*
 * Moves a bullet each frame by its velocity and, for throw types, by gravity. The motion is chosen
 * once at construction from the bullet's move type. Straight types start at a fixed speed along
 * the bullet's forward, toward the target or along the caster's forward. Tracing types turn the
 * velocity toward the target every frame while keeping its speed, and throw types start with a
 * velocity worked out for an arc under constant gravity.
 */
using UnityEngine;

/// <summary>
/// 飞行物移动过程管理器
/// </summary>
public class BulletMoveProcessor
{
    private const float bullet_move_speed = 20f;    //移动速度
    private const float bullet_throw_speed = 10f;   //水平方向上的抛物速度
    private const float bullet_throw_gravity = 13f; //曲线飞行轨迹的重力加速度

    private Bullet mBullet;
    /// <summary>
    /// Units per second. mAcceleration changes it each frame, and for tracing types it is pointed
    /// at the target.
    /// </summary>
    private Vector3 mVelocity = Vector3.zero;
    private Vector3 mAcceleration = Vector3.zero;
    /// <summary>
    /// False for the none move type, which leaves the bullet where it is.
    /// </summary>
    private bool mEnabled;
    /// <summary>
    /// Only the trace-toward type turns the bullet to face the target every frame. The other toward
    /// types face it once, at the start.
    /// </summary>
    private bool mToward;
    private bool mTraceTarget;

    public BulletMoveProcessor(Bullet bullet)
    {
        mBullet = bullet;
        InitMoveData();
    }

    public void Update(float deltaTime)
    {
        if (mEnabled)
        {
            // Position advances with the velocity from before this frame's acceleration is
            // applied.
            mBullet.SetPosition(mBullet.Position + mVelocity * deltaTime);
            mVelocity += mAcceleration * deltaTime;
            if (mToward)
            {
                mBullet.LookAt(mBullet.TargetPosition);
            }
            if (mTraceTarget)
            {
                // Within 0.01 of the target the direction is left as it is, which avoids
                // normalizing a vector of nearly zero length.
                if (!PocHelper.FEqual(mBullet.TargetPosition, mBullet.Position, 0.01f))
                {
                    // Speed is kept and only direction changes, so a tracing bullet turns at once
                    // with no limit on its turn rate.
                    mVelocity = (mBullet.TargetPosition - mBullet.Position).normalized * mVelocity.magnitude;
                }
            }
        }
    }

    private void InitMoveData()
    {
        switch (mBullet.BulletData.moveType)
        {
            case SecondActorMoveType.SecondActor_Move_Target_Toward:
                {
                    mVelocity = mBullet.Forward * bullet_move_speed;
                    mBullet.LookAt(mBullet.TargetPosition);
                }
                break;
            case SecondActorMoveType.SecondActor_Move_Target:
                {
                    mVelocity = bullet_move_speed * (mBullet.TargetPosition - mBullet.Position).normalized;
                }
                break;
            case SecondActorMoveType.SecondActor_Move_Trace_Target_Toward:            // 直线
                {
                    mVelocity = mBullet.Forward * bullet_move_speed;
                    mTraceTarget = true;
                    mBullet.LookAt(mBullet.TargetPosition);
                    mToward = true;
                }
                break;
            case SecondActorMoveType.SecondActor_Move_Trace_Target:            // 直线
                {
                    mVelocity = mBullet.Forward * bullet_move_speed;
                    mTraceTarget = true;
                }
                break;
            case SecondActorMoveType.SecondActor_Move_Throw_Toward:              // 抛物线
                {
                    mVelocity = GetThrowVelocity(mBullet.Position, mBullet.TargetPosition);
                    mAcceleration = Vector3.down * bullet_throw_gravity;
                    mBullet.LookAt(mBullet.TargetPosition);
                }
                break;
            case SecondActorMoveType.SecondActor_Move_Throw:                     // 抛物线
                {
                    mVelocity = GetThrowVelocity(mBullet.Position, mBullet.TargetPosition);
                    mAcceleration = Vector3.down * bullet_throw_gravity;
                }
                break;
            case SecondActorMoveType.SecondActor_Move_Forward_Toward:                // 穿透技能
                {
                    mVelocity = mBullet.Caster.Forward * bullet_move_speed;
                    mBullet.LookAt(mBullet.TargetPosition);
                }
                break;
            case SecondActorMoveType.SecondActor_Move_Forward:                // 穿透技能
                {
                    mVelocity = mBullet.Caster.Forward * bullet_move_speed;
                }
                break;
            // The none type returns before mEnabled is set. A move type with no case here reaches
            // the line below with zero velocity and is still enabled.
            case SecondActorMoveType.SecondActor_Move_None:
                {
                    mEnabled = false;
                    return;
                }
        }
        mEnabled = true;
    }

    private Vector3 GetThrowVelocity(Vector3 startPostion, Vector3 targetPosition)
    {
        Vector3 dir = targetPosition - startPostion;
        // Horizontal direction and distance; the height difference is handled on its own below.
        Vector3 horizonDir = dir.SetY(0).normalized;
        var horizonMagnitude = dir.SetY(0).magnitude;
        var verticalMagnitude = dir.y;

        //y = 1/2 g * t * (1 - t / totalT)
        //s = v * t 直线运动
        float t = Mathf.Max(Mathf.Max(horizonMagnitude / bullet_throw_speed, Mathf.Sqrt(Mathf.Abs(2 * verticalMagnitude) / bullet_throw_gravity)), 0.01f);

        // Flight time t is the larger of two times, floored at 0.01: the horizontal distance over
        // the throw speed, and the time to fall the height difference. The vertical speed dy/t +
        // g·t/2 makes the height change equal dy at time t. Example: horizontal 20 and dy 0 give t
        // = 2, a vertical speed of 0.5·13·2 = 13 and a horizontal speed of 10.
        Vector3 velocity = bullet_throw_speed * horizonDir + Vector3.up * (verticalMagnitude / t + 0.5f * bullet_throw_gravity * t);
        return velocity;
    }
}
