
/// <summary>
/// 属性晶石
/// </summary>
public class CrystalItem : VirtualItem
{
    private int mCampType;
    private int mAttackType;
    private int mLevel;
    private int mExp;
    private int mBuffID;
    private int mBuffLevel;

    private EnchantCampPlus mPlus;

    public CrystalItem(int id)
        : base(id)
    {
        // Fields are filled only when the crystal table has a row for id; otherwise all stay 0 and
        // mPlus stays null, so Plus returns null.
        CrystalItemTable item = DataTableMgr.Instance.GetCrystalItemTable(id);
        if (item != null)
        {
            mCampType = item.CampType;
            mLevel = item.Level;
            mAttackType = item.AttrType;
            mExp = item.Exp;
            mBuffID = item.BuffID;
            mBuffLevel = item.Addition;

            mPlus = new EnchantCampPlus();
            mPlus.CampType = mCampType;
            mPlus.PlusType = mAttackType;

            RoleBuffFunctionTable buffConfig = DataTableMgr.Instance.GetRoleBuffFunTable(mBuffID);
            if (buffConfig != null && buffConfig.data.Count > 0)
            {
                RoleBuffFunctionTable.stRBFunParam buffParam = buffConfig.data[0];
                // The buff's first parameter times the addition level, positive for attack type 1
                // and negated otherwise: Value 50, Addition 3, AttrType 2 gives -150. PlusValue
                // stays 0 if the buff row is missing or empty.
                mPlus.PlusValue = buffParam.Value * mBuffLevel * (item.AttrType == 1 ? 1 : -1);
            }
        }
    }

    public int CampType
    {
        get
        {
            return mCampType;
        }
    }

    public int AttackType
    {
        get
        {
            return mAttackType;
        }
    }

    public int Level
    {
        get
        {
            return mLevel;
        }
    }

    public int Exp
    {
        get
        {
            return mExp;
        }
    }

    public int BuffID
    {
        get
        {
            return mBuffID;
        }
    }

    public int BuffLevel
    {
        get
        {
            return mBuffLevel;
        }
    }

    public EnchantCampPlus Plus
    {
        get
        {
            return mPlus;
        }
    }

    public override void Dispose()
    {
        // Skips base.Dispose when IsDisposed is already set.
        if (IsDisposed)
        {
            return;
        }
        base.Dispose();
    }
}
