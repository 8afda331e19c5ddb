/*
 * Holds a battle-time snapshot of a PlayerActor's combat stats. Init copies life and the ghost
 * relive buff id unchanged. Most stats go through LogicBattle.SafeToInt with a scale factor, and
 * the rate stats are rounded by PocHelper.RoundFloat with 1000. fight_level becomes the highest of
 * the actor's level and its equipment levels.
 */
using UnityEngine;

public struct PlayerActorBattleAttr
{
    public int life;
    public float life_steal;
    public float attack;
    public float magic_attack;
    public float defense;
    public float magic_defense;
    public float penetration;
    public float magic_penetration;

    public float accuracy;
    public float dodge;
    public float critical;
    public float critical_resist;

    public int ghost_relive_buff_id;

    public int fight_level;

    public void Init(PlayerActor actor)
    {
        this.life = actor.Life;
        this.life_steal = LogicBattle.SafeToInt(actor.Lifesteal, 0.1f);
        this.attack = LogicBattle.SafeToInt(actor.Attack, 0.1f);
        this.defense = LogicBattle.SafeToInt(actor.Defense, 0.1f);
        this.magic_attack = LogicBattle.SafeToInt(actor.MagicAttack, 0.1f);
        this.magic_defense = LogicBattle.SafeToInt(actor.MagicDefense, 0.1f);
        // The penetration stats use the finer factor 0.001 instead of the 0.1 used for the stats
        // above.
        this.penetration = (float)LogicBattle.SafeToInt(actor.ArmorPenetration, 0.001f);
        this.magic_penetration = (float)LogicBattle.SafeToInt(actor.MagicPenetration, 0.001f);

        this.accuracy = PocHelper.RoundFloat(actor.Accuracy, 1000.0f);
        this.dodge = PocHelper.RoundFloat(actor.Dodge, 1000.0f);
        this.critical = PocHelper.RoundFloat(actor.Crit, 1000.0f);
        this.critical_resist = PocHelper.RoundFloat(actor.CritResistance, 1000.0f);
        this.ghost_relive_buff_id = actor.GhostReliveBuffId;

        // Example: an actor at level 30 with equipment at levels 25 and 35 and one null slot ends
        // with fight_level 35.
        fight_level = actor.Level;
        if (actor.EquipmentNew != null)
        {
            for (int i = 0; i < actor.EquipmentNew.Count; ++i)
            {
                // Empty equipment slots are skipped, so they never affect the level.
                if (actor.EquipmentNew[i] == null)
                    continue;
                if (fight_level < actor.EquipmentNew[i].EquipLevel)
                    fight_level = actor.EquipmentNew[i].EquipLevel;
            }
        }
    }
}
