/*
 * Keeps an effect object's height on the floor of the fighter it follows, every frame, while its
 * EffectOption has forceGround set.
 */
using UnityEngine;

public class EffectOptionBehavior : MonoBehaviour
{
    private EffectOption mOption;

    public Effect Effect
    {
        get;
        set;
    }

    void Start()
    {
        // Read once at Start; without an EffectOption component the object is never grounded.
        mOption = gameObject.GetComponent<EffectOption>();
    }

    void OnDisable()
    {
        // Dropped on disable, so grounding stops until Effect is assigned again.
        Effect = null;
    }

    void Update()
    {
        if (Effect != null && mOption != null && mOption.forceGround)
        {
            UpdateGround();
        }
    }

    void UpdateGround()
    {
        // Only the height changes: to the owner's FloorY when following self, or to the target's
        // when following the target. Other follow types are left in place.
        if (Effect.FollowType == EffectFollowType.Effect_Follow_Self && Effect.OwnerFighter != null)
        {
            transform.position = transform.position.SetY(Effect.OwnerFighter.FloorY);
        }
        else if (Effect.FollowType == EffectFollowType.Effect_Follow_Target && Effect.TargetFighter != null)
        {
            transform.position = transform.position.SetY(Effect.TargetFighter.FloorY);
        }
    }
}
