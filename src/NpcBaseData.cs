/*
 * Builds a battle stat snapshot for a non-player unit from one of three data tables. The public
 * constructor picks the table by id. Ids above 1000 are looked up in the npc table, and smaller
 * ids are treated as arena attribute group ids. The static factory uses the private constructor
 * and fills the same fields from an explore fight group row, rolling a level inside that row's
 * range. For the npc and arena paths, isvalid becomes true only when a row was found and copied.
 */
using System;
using UnityEngine;


public class NpcBaseData
{
    public int attack;
    public int magicAttack;
    public int defence;
    public int magicDefence;
    public float accuracy;
    public int npcId;
    public int fellowId;
    public string npcName;
    public int level;
    public int star;
    public int quality;
    public int[] skillLevels;
    public int equipAdvanceLevel;
    public float currentLife;
    public int currentMana;
    public int currentRage;
    public int buffId0;
    public int buffId1;
    public int npcType;
    /// <summary>
    /// isvalid stays false when the npc or arena row is missing, so callers can tell a
    /// default-filled object from a loaded one.
    /// </summary>
    public bool isvalid;
    public int attributeGroupId;
    private bool mbDisposed = false;
    
    /// <summary>
    /// This starts at 1. Only ReadFromConfig replaces it, so arena and explore objects keep a scale
    /// of 1.
    /// </summary>
    public float avatarScale = 1;

    public NpcBaseData(int id)
    {
        // Example: id 1001 reads npc row 1001. Id 1000 or below is an arena group, so npcId stays
        // 0 and attributeGroupId holds the id.
        if (id > 1000)
        {
            npcId = id;
            ReadFromConfig();
        }
        else
        {
            attributeGroupId = id;
            ReadArenaNpcAttr(id);
        }
    }

    /// <summary>
    /// Leaves every field at its default. CreateWorldExploreNpcData fills them right after.
    /// </summary>
    private NpcBaseData()
    {

    }

    public void Dispose()
    {
        // The flag makes repeated Dispose calls no-ops.
        if (mbDisposed)
        {
            return;
        }

        skillLevels = null;

        mbDisposed = true;
    }

    private void ReadFromConfig()
    {
        NpcTable npcTable = DataTableMgr.Instance.GetNpcTable(npcId);
        if (npcTable != null)
        {
            attack = npcTable.Attack;
            magicAttack = npcTable.MagicAttack;
            defence = npcTable.PhysicsDefense;
            magicDefence = npcTable.MagicDefense;
            // Accuracy is stored scaled by 800. For example, 400 gives 0.5.
            accuracy = npcTable.Accuracy / 800f;
            // Scale is stored in ten-thousandths, so 15000 gives 1.5. A zero entry falls back to 1
            // rather than leaving a zero scale.
            avatarScale = npcTable.AvatarScale / 10000f;
            if (avatarScale == 0)
                avatarScale = 1;
            // fellowId takes the row's NpcId column, not the id passed to the constructor.
            fellowId = npcTable.NpcId;
            npcName = npcTable.NpcName;
            level = npcTable.Level;
            star = npcTable.Star;
            quality = npcTable.Quality;
            // Starting mana and rage come from the InitialSkill and InitialSskil columns.
            currentMana = npcTable.InitialSkill;
            currentRage = npcTable.InitialSskil;
            buffId0 = npcTable.InitialBuff01;
            buffId1 = npcTable.InitialBuff02;
            currentLife = npcTable.LifeValue;
            skillLevels = npcTable.SkillLevels;
            npcType = npcTable.NpcType;
            isvalid = true;
        }
        else
        {
            // A missing row is only logged. Every stat keeps its default and isvalid stays false.
            Log.oe("NPC配置不存在！ID: " + npcId);
        }
    }

    private void ReadArenaNpcAttr(int group)
    {
        // Arena rows set no level, name, accuracy, mana or rage, so those keep their defaults
        // (level 0, avatarScale 1). A missing row is not logged.
        RankNpcAttrTable rankNpc = DataTableMgr.Instance.GetRankNpcAttrTable(group);
        if (rankNpc != null)
        {
            attack = rankNpc.Attack;
            buffId0 = rankNpc.Buff1;
            buffId1 = rankNpc.Buff2;
            currentLife = rankNpc.Life;
            magicAttack = rankNpc.MagicAttack;
            magicDefence = rankNpc.MagicDefense;
            quality = rankNpc.NpcQuality;
            star = rankNpc.NpcStar;
            defence = rankNpc.PhysicsDefense;
            skillLevels = rankNpc.SkillLevels;
            isvalid = true;
        }
    }

    private void ReadWorldExploreNpcAttr(int battleGroup, int battleId)
    {
        ExploreFightGroupTable fightGroup = DataTableMgr.Instance.GetExploreFightGroupTable(battleGroup, battleId);

        attack = fightGroup.Attack;
        buffId0 = fightGroup.Buff1;
        buffId1 = fightGroup.Buff2;
        currentLife = fightGroup.Life;
        magicAttack = fightGroup.MagicAttack;
        magicDefence = fightGroup.MagicDefense;
        quality = fightGroup.NpcQuality;
        star = fightGroup.NpcStar;
        defence = fightGroup.PhysicsDefense;

        // The int overload of Random.Range excludes its maximum, so MaxLevel + 1 lets MaxLevel
        // itself be rolled.
        level = UnityEngine.Random.Range(fightGroup.MinLevel, fightGroup.MaxLevel + 1);

        isvalid = true;
    }

    /// <summary>
    /// Explore units are keyed by a group and battle id pair, which the single-id constructor
    /// cannot express.
    /// </summary>
    public static NpcBaseData CreateWorldExploreNpcData(int battleGroup, int battleId)
    {
        NpcBaseData data = new NpcBaseData();
        data.ReadWorldExploreNpcAttr(battleGroup, battleId);
        return data;
    }
}
