using UnityEngine;
public class UIFixWordInfo
{
    public int x;
    public int y;
    public int randomX;
    public int randomY;
    public UIFixWordInfo(int vx, int vy, int vRandomX, int vRandomY)
    {
        this.x = vx;
        this.y = vy;
        this.randomX = vRandomX;
        this.randomY = vRandomY;
    }
}
public struct UIEventParamFighterHurt
{
    public Fighter mFighter;
    public int mHurtVal;
    public bool mIsCrit;
    // 伤害类型0 - l_power  1 - r_power  2 - l_magic  3 - r_magic  4 - 恢复HP  5 - fire  6 - ice  7 - poison  8 - ghost  9 - 物理\魔法 共存伤害
    public int mHurtByType;
    public UIFixWordInfo mFixWordInfo;

    public UIEventParamFighterHurt(Fighter fighter, int hurtVal, bool isCrit, int hurtByType, UIFixWordInfo fixWordInfo = null)
    {
        this.mFighter = fighter;
        this.mHurtVal = hurtVal;
        this.mIsCrit = isCrit;
        this.mHurtByType = hurtByType;
        this.mFixWordInfo = fixWordInfo;
    }

    public FlywordType FlyType
    {
        //! 增加crit的区分
        get
        {
            // A negative type is passive injury (shown as Dot). Otherwise types 0 to 3 show as skill
            // hurt and 4 and above as attack hurt, each split on whether the hit was a crit.
            return this.mHurtByType >= 0 ? (this.mIsCrit == true ? (this.mHurtByType < 4 ? (FlywordType.SkillCrit) : (FlywordType.AttackCrit)) : (this.mHurtByType < 4 ? (FlywordType.SkillHurt) : (FlywordType.AttackHurt))) : (FlywordType.Dot);
        }
    }
}
