/*
 * Player actor that initializes from id minus 10000 and becomes valid only when attribute data
 * loads.
 */
using UnityEngine;

public class HeroFragmentActor : PlayerActor
{
    public HeroFragmentActor(int id)
        : base(id)
    {
    }

    public override void Initialize(int id, int level)
    {
        base.Initialize(id - 10000, level);

        if (!mAttrData.valid)
            return;
        valid = true;
    }
}
