/*
 * Splits the authority functions configured for a guild position into base and extended ID lists
 * and keeps the position name; function names are fetched as localized text by key.
 */
using System.Collections.Generic;


public class MemberFunctionData
{
    public const int FuncTypeSetPos = 3;
    public const int FuncTypeKickOut = 5;
    public const int FuncTypeSetBoss = 11;
    public const int FuncTypeSetViceBoss = 12;
    public const int FuncTypeSetAdmin = 13;
    public const int FuncTypeSetNormal = 14;

    private List<int> mBaseFuncIDs;
    private List<int> mExtendFuncIDs;

    private string mPosName;

    public  MemberFunctionData(int position)
    {
        mBaseFuncIDs = new List<int>();
        mExtendFuncIDs = new List<int>();

        AllianceAuthoritySettingTable setting = DataTableMgr.Instance.GetAllianceAuthoritySetting(position);
        // With no setting row, both lists stay empty and the position name stays null.
        if(setting!=null)
        {
            List<int> funcs = setting.AuthorityFunc;
            for(int i=0; i<funcs.Count; i++)
            {
                int funcID = funcs[i];
                // IDs up to 10 go to the base list and larger ones to the extended list, e.g. 5 is
                // base and 11 (FuncTypeSetBoss) is extended; table order is kept in each.
                if(funcID <= 10)
                {
                    mBaseFuncIDs.Add(funcID);
                }
                else
                {
                    mExtendFuncIDs.Add(funcID);
                }
            }

            mPosName = setting.AuthorityName;
        }
    }

    public List<int> BaseFuncIDs
    {
        get { return mBaseFuncIDs; }
    }

    public List<int> ExtendFuncIDs
    {
        get { return mExtendFuncIDs; }
    }

    public string GetFuncName(int funcID)
    {
        string funcName = string.Empty;
        // The key is the prefix with the ID appended, e.g. 5 gives MSG_GUILD_MEMBER_FUNCNAME5.
        funcName = KeywordsMgr.T("MSG_GUILD_MEMBER_FUNCNAME" + funcID);

        return funcName;
    }

    
}
