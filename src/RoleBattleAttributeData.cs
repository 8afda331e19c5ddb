/*
 * Copies one role's battle tuning row into public fields: starting and per-second mana and rage
 * percentages, the starting life percentage, range, cooldowns, movement and jump figures, warning
 * distance and animation id. When the row is missing the constructor returns at once. Every number
 * then stays 0 and autoSkillSequence stays null.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleBattleAttributeData
{
    public int startLifePercent;
    public int startManaPercent;
    public int startRagePercent;
    public int increaseManaPercentPerSecond;
    public int increaseRagePercentPerSecond;
    public int far;
    public int ballGroupId;
    public int actionCd;
    public int attackCd;
    public int moveDistance;
    public int moveTime;
    public int jumpDistance;
    public int jumpTime;
    public int jumpSpeed;
    public int downSpeed;
    public int warningDistance;
    public int animationId;
    /// <summary>
    /// This is only created once the row exists. The constructor then seeds it with the single
    /// value 1 and adds nothing else.
    /// </summary>
    public List<int> autoSkillSequence;

    public RoleBattleAttributeData(int id)
    {
        RoleBattleAttributeTable battleAttrTable = DataTableMgr.Instance.GetRoleBattleAttTable(id);
        if (battleAttrTable == null)
        {
            return;
        }
        startLifePercent = battleAttrTable.CurrentLife;
        startManaPercent = battleAttrTable.CurrentMana;
        increaseManaPercentPerSecond = battleAttrTable.RecoveryMana;
        startRagePercent = battleAttrTable.CurrentRage;
        increaseRagePercentPerSecond = battleAttrTable.RecoveryRage;
        far = battleAttrTable.Far;
        ballGroupId = battleAttrTable.BallID;
        actionCd = battleAttrTable.CD;
        attackCd = battleAttrTable.AttackCD;
        moveDistance = battleAttrTable.MoveDistance;
        moveTime = battleAttrTable.MoveTime;
        jumpDistance = battleAttrTable.JumpDistance;
        jumpTime = battleAttrTable.JumpTime;
        jumpSpeed = battleAttrTable.JumpSpeed;
        downSpeed = battleAttrTable.DownSpeed;
        warningDistance = battleAttrTable.WarningDistance;
        animationId = battleAttrTable.AnimationID;
        autoSkillSequence = new List<int>();
        autoSkillSequence.Add(1);     //普通
    }
}
