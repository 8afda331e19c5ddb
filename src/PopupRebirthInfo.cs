/*
 * Fills the rebirth popup with a hero's name and rebirth level, doing nothing when the frame path
 * is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupRebirthInfo : MonoBehaviour
{

    public void ValidateData(HeroPlayerActor hero)
    {
        Transform grpRebirthInfo = transform.Find("PopupRebirthInfo/GrpFrame");
        if (grpRebirthInfo == null)
        {
            return;
        }

        UIUtility.FillText(grpRebirthInfo, "GrpTop/LblName", hero.Name);
        // The level is Star minus 18; star 20 displays 2.
        UIUtility.FillText(grpRebirthInfo, "GrpTop/Level", KeywordsMgr.T("MSG_REBIRTH_LEVEL") + (hero.Star - 18));
        UIUtility.FillText(grpRebirthInfo, "GrpMid/ImgDescribe/LblDescribe", "BUFF总长度：");
    }
}
