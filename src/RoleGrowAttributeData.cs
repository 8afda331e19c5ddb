/*
 * Builds per-star growth multipliers for one role from its star-up table. Five arrays are sized to
 * the role's maximum star from the role table. Each star row k from 1 to that maximum fills index
 * k-1 with its column divided by 10000. A missing star-up row is logged, and the arrays stay null
 * with valid false.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 英雄成长属性数据，与英雄的星级成长系数相关
/// </summary>
[Serializable]
public class RoleGrowAttributeData
{
    public int id;
    public float[] power;
    public float[] agility;
    public float[] intelligence;
    public float[] physique;
    public float[] perception;
    public bool valid;

    private bool mbDisposed = false;

    public RoleGrowAttributeData(int id)
    {
        RoleStarUpAttrTable table = DataTableMgr.Instance.GetRoleStarUpAttrTable(id);
        if (table == null)
        {
            Log.E("id {0}, role_star_up_attr not found!", id);
            return;
        }
        this.id = id;
        // the role's atrr at max star
        int nEnd;
        // A full role record is built just to read MaxStar. If the role row is missing, MaxStar is
        // 0, every array is empty and no star row is kept, yet valid still becomes true.
        RoleAttributeData attributeData = new RoleAttributeData(id);
        if (attributeData == null)
        {
            nEnd = 18;
        }
        else
        {
            nEnd = attributeData.MaxStar;
        }
        Log.d("该英雄ID为"+id+"该英雄最大星级为"+nEnd);
        power = new float[nEnd];
        agility = new float[nEnd];
        intelligence = new float[nEnd];
        physique = new float[nEnd];
        perception = new float[nEnd];
        foreach (KeyValuePair<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> pair in table.data)
        {
            // Keys outside 1 to nEnd are skipped. With a MaxStar of 5, key 5 fills index 4 and key
            // 6 is dropped. A star with no row stays 0.
            if (pair.Key > 0 && pair.Key <= nEnd)
            {
                RoleStarUpAttrTable.stRoleStarUpAttrParam content = pair.Value;
                // Values are stored in ten-thousandths, so 12000 becomes 1.2.
                power[pair.Key - 1] = content.Power / 10000.0f;
                agility[pair.Key - 1] = content.Agility / 10000.0f;
                // intelligence is filled from the Magic column.
                intelligence[pair.Key - 1] = content.Magic / 10000.0f;
                physique[pair.Key - 1] = content.Physique / 10000.0f;
                perception[pair.Key - 1] = content.Perception / 10000.0f;
            }
        }
        valid = true;
    }

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
        else
        {
            power = null;
            agility = null;
            intelligence = null;
            physique = null;
            perception = null;
            mbDisposed = true;
        }
    }
}
