/*
 * Fills the skill popup's name, level and description from a RankSkillInfo; when the frame path is
 * missing it returns without changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupSkillInfo : MonoBehaviour {

    public void ValidateData(RankSkillInfo data)
    {
        Transform grpSkillInfo = transform.Find("PopupSkillInfo/GrpFrame");
        if (grpSkillInfo == null)
        {
            return;
        }

        UIUtility.FillText(grpSkillInfo, "GrpTop/LblName", data.name);
        UIUtility.FillText(grpSkillInfo, "GrpTop/Level", "LV：" + data.level);

        // Only skillIdx 3 shows the middle group: damageType 2 picks the magic label and any other
        // value the physical one, and isMultyTarget picks the multi- or single-target label.
        if (data.skillIdx == 3)
        {
            UIUtility.SetVisible(grpSkillInfo, "GrpMid", true);
            UIUtility.FillText(grpSkillInfo, "GrpMid/LblType/Type", 
                data.damageType == 2 ? KeywordsMgr.T("MSG_FELLOW_SKILLINFO_MAGIC") : KeywordsMgr.T("MSG_FELLOW_SKILLINFO_PHYSIC"));
            UIUtility.FillText(grpSkillInfo, "GrpMid/LblTarget/Target",
                data.isMultyTarget ? KeywordsMgr.T("MSG_FELLOW_SKILLINFO_MORE") : KeywordsMgr.T("MSG_FELLOW_SKILLINFO_ONE"));
        }
        else
        {
            UIUtility.SetVisible(grpSkillInfo, "GrpMid", false);
        }

        UIUtility.FillText(grpSkillInfo, "GrpBottom/ImgDescribe/LblDescribe", data.desc);
    }
}
