/*
 * Copies a role's static profile and base stats from the role table into public fields, and packs
 * the numeric stats into a 23-slot float array. GetAttr reads that array using 1-based attribute
 * ids. If the role row is missing, the constructor logs and returns early. In that case id is set,
 * the strings stay null, MaxStar is 0 and valid is false.
 */
using System;
using UnityEngine;

[Serializable]
public class RoleAttributeData
{
    public int id;
    public string name = null;
    public string description = null;
    public string spesialDes = null;
    public int avatarID;
    public int headID;
    public int characterType;
    public int roleMark;
    public int sex;
    public SInt mainAttr;
    public int actorType;
    public int positionValue;
    public int star;
    public int fragmentNum;
    public int skillID;
    public int ultraSkillID;
    public int autoSkill01;
    public int autoSkill02;
    public int autoSkill03;
    public int autoSkill04;
    public string powerLevel = null;
    public string viabilityLevel = null;
    public string controlLevel = null;
    public string assistLevel = null;
    public int FellowCampID;
    public string FellowCampDesc;
    public bool valid;
    public int MaxStar;

    /// <summary>
    /// Slots the constructor fills: 0 power, 1 agility, 2 magic, 3 life, 4 attack, 5 magic attack,
    /// 6 physics defense, 7 magic defense, 9 crit, 21 physique, 22 perception. The other slots stay
    /// 0.
    /// </summary>
    public float[] attrs = new float[23];

    public RoleAttributeData(int id)
    {
        this.id = id;
        RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(id);
        if (roleTable == null)
        {
            Log.E("id {0}, role table not found!", id);
            return;
        }
        name = roleTable.Name;
        description = roleTable.Description;
        spesialDes = roleTable.SpecialDesc;
        avatarID = roleTable.AvatarID;
        headID = roleTable.HeadID;
        sex = roleTable.Sex;
        characterType = roleTable.CharacterType;
        actorType = roleTable.ActorType;
        mainAttr = roleTable.MainAttr;
        positionValue = (int)(roleTable.Position);
        star = roleTable.Star;
        fragmentNum = roleTable.FragmentNum;
        // The int casts drop any fractional part a column carries before the value goes into the
        // float array.
        attrs[0] = (int)roleTable.Power;
        attrs[1] = (int)roleTable.Agility;
        attrs[2] = (int)roleTable.Magic;
        attrs[21] = (int)roleTable.Physique;
        attrs[22] = (int)roleTable.Perception;
        attrs[3] = (int)roleTable.Life;
        attrs[4] = (int)roleTable.Attack;
        attrs[6] = (int)roleTable.PhysicsDefense;
        attrs[5] = (int)roleTable.MagicAttack;
        attrs[7] = (int)roleTable.MagicDefense;
        // The table holds the crit rate in ten-thousandths; e.g. 500 gives 0.05.
        attrs[9] = (int)roleTable.Crit / 10000f;
        autoSkill01 = roleTable.AutoSkill01;
        autoSkill02 = roleTable.AutoSkill02;
        autoSkill03 = roleTable.AutoSkill03;
        autoSkill04 = roleTable.AutoSkill04;

        skillID = roleTable.SkillID;
        // The ultra skill comes from the SskillID column.
        ultraSkillID = roleTable.SskillID;

        // roleMark is read from the FellowABS column.
        roleMark = roleTable.FellowABS;

        FellowCampID = roleTable.FellowCampID;
        FellowCampDesc = roleTable.FellowCampDesc;
        MaxStar = roleTable.StarLimit;

        powerLevel = roleTable.PowerLevel;
        viabilityLevel = roleTable.ViabilityLevel;
        controlLevel = roleTable.ControlLevel;
        assistLevel = roleTable.AssistLevel;
        valid = true;
    }

    public float GetAttr(int attrId)
    {
        // Ids are 1-based: id 1 reads slot 0 (power) and id 23 reads slot 22. Zero, negative ids
        // and ids of 24 or more return 0.
        if (attrId < 1 || attrId > attrs.Length)
        {
            return 0;
        }
        return attrs[attrId - 1];
    }

    private bool mbDisposed = false;

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        attrs = null;

        mbDisposed = true;
    }
}
