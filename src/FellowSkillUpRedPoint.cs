/*
 * Counts the unlocked skills of one fellow that are worth upgrading. A first pass over skill types
 * EFST_ZHUDONG through EFST_NULI finds the smallest first-material count among unlocked skills and
 * stops if gold is below it. A second pass then counts unlocked skills that have enough headroom
 * below their maximum level.
 */
using System.Collections.Generic;

public class FellowSkillUpRedPoint : BaseRedPoint
{
	/// <summary>
	/// Refilled on each check with the first material count of every unlocked skill; cleared before
	/// the first pass and again on Dispose.
	/// </summary>
	private List<int> mCost = new List<int>();
    public FellowSkillUpRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FellowSkillUpRedPoint redpoint = new FellowSkillUpRedPoint(ERedPointIDs.ERD_FELLOW_SKILL_UP);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
        };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        mResStateRef = 0;

        LocalPlayerInfoData dataInfo = GameMgr.Instance.LocalPlayerInfo;

        PlayerActor roleData = dataInfo.FellowInventory.GetFellow(mRedHostID);
        if (roleData == null)
        {
            return;
        }
		mCost.Clear();
		// If no unlocked skill yields materials, minCost stays int.MaxValue, and the gold check
		// below returns for any smaller gold value.
		int minCost = int.MaxValue;
        for (int i = (int)EFellowSkillType.EFST_ZHUDONG; i <= (int)EFellowSkillType.EFST_NULI; i++)
        {
            if (roleData.IsSkillUnLocked(i))
            {
                List<ItemData> itemData = SkillInfo.Instance.GetSkillUpMaterials(roleData.RoleMark, roleData.SkillInSeq[i].Level, i);

                if (itemData != null && itemData.Count > 0)
                {
                    int minNum = itemData[0].Count;
					mCost.Add(minNum);
					if(minNum < minCost)
					{
                        minCost = minNum;
					}
                }
            }
        }
		if(dataInfo.Gold < minCost)
		{
			return;
		}

        for (int i = (int)EFellowSkillType.EFST_ZHUDONG; i <= (int)EFellowSkillType.EFST_NULI; i++)
        {
            if (roleData.IsSkillUnLocked(i))
            {
                int curlv = roleData.SkillInSeq[i].Level;
                int maxlv = roleData.GetMaxSkillLevel(i);
                if (curlv >= maxlv)
                {
                    continue;
                }
                // Below LV_21 a skill needs at least three levels of headroom: one two levels
                // under its max is skipped, while one three levels under counts.
                if (curlv < (int)ESkillUnLockLimit.LV_21 && maxlv - curlv < 3)
                {
                    continue;
                }
                else if (curlv < (int)ESkillUnLockLimit.LV_31 && maxlv - curlv < 2)
                {
                    continue;
                }

                // At LV_31 and above, any skill below its max counts.
                ++mResStateRef;
            }
        }
    }

	public override void Dispose()
	{
		mCost.Clear();
		base.Dispose();
	}
}
